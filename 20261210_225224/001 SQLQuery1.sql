SELECT id FROM dbo.People;
