import html, json, os, re, urllib.parse, urllib.request

URL = 'http://127.0.0.1:8080/WebForm1.aspx'
# (LastName, FirstName) of every employee NorthWind.sql holds, in its order
EMPLOYEES = re.findall(r"'(\w+)', '(\w+)'", open(os.path.join(os.path.dirname(__file__), '..', 'NorthWind.sql')).read())

def fetch(form=None):
	return urllib.request.urlopen(URL, form and urllib.parse.urlencode(form).encode(), timeout=60).read().decode()

def test_list_shows_every_employee_with_colours_and_confirming_buttons():
	page = html.unescape(fetch())
	for last, first in EMPLOYEES:
		assert '<font color=blue>%s</font>' % first in page
		assert '<font color=lightgreen>%s</font>' % last in page
	for event in ('Event1', 'Event2'):
		assert len(re.findall(r'btn%s" value="%s" onclick="return confirm\(\'确定执行 %s\? \'\);"' % (event, event, event), page)) == len(EMPLOYEES)

def test_row_commands_alert_that_rows_employee():
	page = fetch()
	for row, event in ((1, 'Event1'), (6, 'Event2')):
		form = dict(re.findall(r'name="(__\w+)" id="\w+" value="([^"]*)"', page))
		form[re.findall(r'name="([^"]+btn%s)"' % event, page)[row]] = event
		alert = re.search(r"<script>alert\('(.*?)'\)</script>", fetch(form)).group(1)
		last, first = EMPLOYEES[row]
		assert json.loads('"%s"' % alert) == '%s %s Called %s' % (first, last, event)
