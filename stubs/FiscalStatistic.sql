-- The arena's table of recorded game sessions, for the SQLite stand-in of Jet (stubs/OleDb.cs).
-- INT columns come back as Int32, as Jet's Long Integer does.
CREATE TABLE FiscalStatistic (
    UID INT PRIMARY KEY,
    StartDateTime DATETIME NOT NULL,
    EndDateTime DATETIME NOT NULL,
    ScenariyName TEXT,
    ScenariyTime INT,
    TotalComplect INT,
    SyncServer INT NOT NULL DEFAULT 0
);
