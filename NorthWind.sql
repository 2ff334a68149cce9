CREATE TABLE Employees (EmployeeID int PRIMARY KEY, LastName nvarchar(20) NOT NULL, FirstName nvarchar(10) NOT NULL);
INSERT INTO Employees VALUES (1, 'Davolio', 'Nancy'), (2, 'Fuller', 'Andrew'), (3, 'Leverling', 'Janet'),
(4, 'Peacock', 'Margaret'), (5, 'Buchanan', 'Steven'), (6, 'Suyama', 'Michael'),
(7, 'King', 'Robert'), (8, 'Callahan', 'Laura'), (9, 'Dodsworth', 'Anne');
