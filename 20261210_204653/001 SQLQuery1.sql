INSERT INTO [Results] ([Id], [Name])
VALUES
(1, N'Apple'),
(2, N'Pear')
select id, name from dbo.t where id = 1 order by name
