SELECT id, name FROM dbo.t WHERE id = 1 ORDER BY name
