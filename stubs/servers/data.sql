-- The SQL Server stand-in's own rows: short links of LandingPage.aspx?term= and MJLandingPage.aspx?term=.
INSERT INTO dbo.Links (nicelink, link) VALUES ('novinky', 'velnetra%3Aplaylist%3AxZanzHnYmmxCWo8Pjim1uk');
INSERT INTO dbo.Links (nicelink, link) VALUES ('sezony', 'velnetra:product:P05');
