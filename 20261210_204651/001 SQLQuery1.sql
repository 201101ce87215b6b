BEGIN TRANSACTION
INSERT INTO #Results ([Id], [Name])
SELECT 1, N'Apple' UNION ALL
SELECT 2, N'Pear'
GO
COMMIT TRANSACTION
select id, name from dbo.t where id = 1 order by name
