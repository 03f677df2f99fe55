-- The face recognition database. WAL lets the connections and readers that the program leaves
-- open stand beside later writes.
PRAGMA journal_mode = WAL;

-- One row a person, with the ten faces of their image set.
CREATE TABLE Employee (
    Id TEXT,
    Name TEXT,
    Surname TEXT,
    Date DATETIME,
    Pict1 BLOB,
    Pict2 BLOB,
    Pict3 BLOB,
    Pict4 BLOB,
    Pict5 BLOB,
    Pict6 BLOB,
    Pict7 BLOB,
    Pict8 BLOB,
    Pict9 BLOB,
    Pict10 BLOB
);

-- One row a person, with their faces in Images under the same Id.
CREATE TABLE Employees (
    Id TEXT,
    Name TEXT,
    Surname TEXT,
    Date DATETIME
);

CREATE TABLE Images (
    Id TEXT,
    Picture BLOB
);
