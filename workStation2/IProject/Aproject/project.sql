-- Project database template. The build (Data.targets) runs this file through sqlite3 into
-- IProject/Aproject/project.db; the program copies it with config.ini for each new project.
-- careDb: focused function codes. changeDb: one row per change. baseDb: function code
-- overrides read back by DevType (display model) and Version. All start empty.

CREATE TABLE careDb (
    FunctNo TEXT
);

CREATE TABLE changeDb (
    FunctNo    TEXT,
    Key        TEXT,
    Value      TEXT,
    OldValue   TEXT,
    ChangeTime TEXT,
    Mode       TEXT
);

CREATE TABLE baseDb (
    FunctNo       TEXT,
    ID            INTEGER,
    Name          TEXT,
    Default1      INTEGER,
    MaxValue      TEXT,
    MinValue      TEXT,
    DotPosition   INTEGER,
    Version       TEXT,
    DetailDesc    TEXT,
    Unit          TEXT,
    WriteProperty INTEGER,
    DevType       TEXT,
    lang          TEXT,
    Length        INTEGER
);
