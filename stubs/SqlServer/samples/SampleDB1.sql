-- The first database of the sample pair for the SQL Server stand-in (see the README). SampleDB2
-- differs from it in the columns of Customers, the rows of Products, the view
-- vwExpensiveProducts, the procedure GetCustomerOrders and the function fnOrderFreight;
-- Categories, Orders and the procedure GetProduct are the same in both.
CREATE TABLE Categories (
	CategoryID int NOT NULL,
	CategoryName nvarchar(15) NOT NULL,
	Description text NULL,
	CONSTRAINT PK_Categories PRIMARY KEY (CategoryID)
);
CREATE TABLE Customers (
	CustomerID int NOT NULL,
	CompanyName nvarchar(40) NOT NULL,
	ContactName varchar(30) NULL,
	Phone varchar(24) NULL,
	CONSTRAINT PK_Customers PRIMARY KEY (CustomerID)
);
CREATE TABLE Products (
	ProductID int NOT NULL,
	ProductName nvarchar(40) NOT NULL,
	CategoryID int NULL,
	UnitPrice money NULL,
	Discontinued bit NOT NULL,
	CONSTRAINT PK_Products PRIMARY KEY (ProductID),
	CONSTRAINT FK_Products_Categories FOREIGN KEY (CategoryID) REFERENCES Categories (CategoryID)
);
CREATE INDEX IX_Products_UnitPrice ON Products (UnitPrice DESC);
CREATE TABLE Orders (
	OrderID int NOT NULL,
	CustomerID int NOT NULL,
	OrderDate datetime NULL,
	Freight money NULL,
	CONSTRAINT PK_Orders PRIMARY KEY (OrderID),
	CONSTRAINT FK_Orders_Customers FOREIGN KEY (CustomerID) REFERENCES Customers (CustomerID)
);

INSERT INTO Categories VALUES (1, 'Beverages', 'Soft drinks, coffees, teas, beers, and ales');
INSERT INTO Categories VALUES (2, 'Condiments', 'Sweet and savory sauces, relishes, spreads, and seasonings');
INSERT INTO Categories VALUES (3, 'Confections', 'Desserts, candies, and sweet breads');

INSERT INTO Customers VALUES (1, 'Alfreds Futterkiste', 'Maria Anders', '030-0074321');
INSERT INTO Customers VALUES (2, 'Around the Horn', 'Thomas Hardy', '(171) 555-7788');
INSERT INTO Customers VALUES (3, 'Bon app''', 'Laurence Lebihan', '91.24.45.40');

INSERT INTO Products VALUES (1, 'Chai', 1, 18.00, 0);
INSERT INTO Products VALUES (2, 'Chang', 1, 19.00, 0);
INSERT INTO Products VALUES (3, 'Aniseed Syrup', 2, 10.00, 0);
INSERT INTO Products VALUES (4, 'Chef Anton''s Cajun Seasoning', 2, 22.00, 0);
INSERT INTO Products VALUES (5, 'Chef Anton''s Gumbo Mix', 2, 21.35, 1);
INSERT INTO Products VALUES (6, 'Teatime Chocolate Biscuits', 3, 9.20, 0);

INSERT INTO Orders VALUES (10248, 1, '1996-07-04 00:00:00', 32.38);
INSERT INTO Orders VALUES (10249, 2, '1996-07-05 00:00:00', 11.61);
INSERT INTO Orders VALUES (10250, 3, '1996-07-08 00:00:00', 65.83);

CREATE VIEW vwExpensiveProducts
AS
SELECT ProductID, ProductName, UnitPrice FROM Products WHERE UnitPrice > 20;
GO
CREATE PROCEDURE dbo.GetProduct @ProductID int
AS
SELECT * FROM Products WHERE ProductID = @ProductID
GO
CREATE PROCEDURE dbo.GetCustomerOrders @CustomerID int
AS
SELECT OrderID, OrderDate, Freight FROM Orders WHERE CustomerID = @CustomerID
GO
CREATE FUNCTION dbo.fnOrderFreight (@OrderID int)
RETURNS money
AS
BEGIN
	RETURN (SELECT Freight FROM Orders WHERE OrderID = @OrderID)
END
GO
