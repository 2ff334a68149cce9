/*
 * Lists employee first and last names from the database named by the NorthWind connection string
 * in a Repeater, and handles two buttons on each row. The repeater's own Load event binds the data
 * only on the first request. ItemCreated adds a browser confirm prompt to each row's buttons,
 * ItemDataBound wraps the names in colored font markup, and ItemCommand shows an alert naming the
 * row's employee for the Event1 or Event2 command.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace 控件事件
{
	/// <summary>
	/// WebForm1 的摘要说明。
	/// </summary>
	public class WebForm1 : System.Web.UI.Page
	{
	
		protected System.Web.UI.WebControls.Repeater Repeater1;
	
		

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so the handlers, including the page's
			// own Load, are attached before any Load event fires.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Repeater1.ItemCreated+=new RepeaterItemEventHandler(Repeater1_ItemCreated);
			this.Repeater1.ItemDataBound+=new RepeaterItemEventHandler(Repeater1_ItemDataBound);
			this.Repeater1.Load += new System.EventHandler(this.Repeater1_Load);
			this.Repeater1.ItemCommand+=new RepeaterCommandEventHandler(Repeater1_ItemCommand);

			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		//加载Repeater控件
		private void Repeater1_Load(object sender, System.EventArgs e)
		{

			// Binding only on the first request means a postback does not query the database
			// again.
			if(!IsPostBack)
			{
				Repeater1.DataSource=LoadEmployee();
				Repeater1.DataBind();
			}
		}
		//从数据库中返回员工姓名
		private DataSet LoadEmployee()
		{
			System.Data.SqlClient.SqlConnection connection=new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["NorthWind"].ConnectionString);
			DataSet dataSet=new DataSet();
			string sql="select FirstName,LastName from employees";
			System.Data.SqlClient.SqlCommand command=new System.Data.SqlClient.SqlCommand(sql,connection);
			System.Data.SqlClient.SqlDataAdapter adapter=new System.Data.SqlClient.SqlDataAdapter(sql,connection);
			// The adapter's own select command is replaced by an equivalent one on the same
			// connection.
			adapter.SelectCommand=command;
			// Fill opens the closed connection and closes it again when done, so there is no
			// explicit Open call.
			adapter.Fill(dataSet);
			return dataSet;
		}
		//为控件添加客户端 OnClick 事件
		private void Repeater1_ItemCreated(object sender, RepeaterItemEventArgs e)
		{
			// Header, footer and separator items have no such buttons, so FindControl would return
			// null there.
			if(e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.Item)
			{
			
			Button btnEvent1=(Button)e.Item.FindControl("btnEvent1");
			Button btnEvent2=(Button)e.Item.FindControl("btnEvent2");
			// If confirm returns false, the click does not submit the form, so ItemCommand never
			// runs.
			btnEvent1.Attributes.Add("OnClick","return confirm('确定执行 Event1? ');");
			btnEvent2.Attributes.Add("onclick","return confirm('确定执行 Event2? ');");
			}
		}
		//改变控件显示的颜色
		private void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.Item)
			{
				Label fName=(Label)e.Item.FindControl("firstName");
				Label lName=(Label)e.Item.FindControl("LastName");
				string strFName=fName.Text;
				// From here on the label text carries this markup, which ItemCommand has to
				// remove.
				fName.Text="<font color=blue>"+strFName+"</font>";
				string strLName=lName.Text;
				lName.Text="<font color=lightgreen>"+strLName+"</font>";
			}

		}
		//Repeater控件的事件ItemCommand
		private void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
		{
			if(e.CommandName=="Event1")
			{
			
				// The label text read here still includes the font markup added during data
				// binding, so the tags are stripped before the name goes into the alert.
				string employee=System.Text.RegularExpressions.Regex.Replace(((Label)e.Item.FindControl("firstName")).Text+" "+((Label)e.Item.FindControl("LastName")).Text,"<[^>]*>","")+" Called Event1";
				// The encoding escapes quotes so that a name cannot end the alert's string literal
				// early.
				Response.Write("<script>alert('"+HttpUtility.JavaScriptStringEncode(employee)+"')</script>");
			}
			else if(e.CommandName=="Event2")
			{
				string employee=System.Text.RegularExpressions.Regex.Replace(((Label)e.Item.FindControl("firstName")).Text+" "+((Label)e.Item.FindControl("LastName")).Text,"<[^>]*>","")+" Called Event2";
				Response.Write("<script>alert('"+HttpUtility.JavaScriptStringEncode(employee)+"')</script>");

			}
	
		}

	}
}
