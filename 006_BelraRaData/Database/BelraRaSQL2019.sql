-- Schema of the blank BelraRaSQL2019 database (version 1.1) that ships with the program as
-- BelraRaSQL2019.db. The tables and columns are those of the BelraRaSQL2019Entities model.
-- BelraRaSQL2019.db is made from this script:
--   rm -f BelraRaSQL2019.db && sqlite3 BelraRaSQL2019.db < BelraRaSQL2019.sql
-- (or: python3 -c "import sqlite3; sqlite3.connect('BelraRaSQL2019.db').executescript(open('BelraRaSQL2019.sql').read())")
PRAGMA page_size = 1024;

CREATE TABLE Versions (
    VersionId INTEGER PRIMARY KEY AUTOINCREMENT,
    DatabaseVersion TEXT NOT NULL);

CREATE TABLE Headers (
    HeaderId INTEGER PRIMARY KEY AUTOINCREMENT,
    RunTypeId INTEGER NOT NULL,
    SequenceID TEXT,
    UniqueGuid TEXT,
    SampleName TEXT,
    Tray TEXT,
    Position TEXT,
    InternalStandardVolume REAL NOT NULL,
    CalibrationStandardVolume REAL NOT NULL,
    SampleVolume REAL NOT NULL,
    StartTime DATETIME NOT NULL,
    InjectTime DATETIME,
    MethodName TEXT,
    SoftwareVersion TEXT,
    SystemID TEXT,
    SerialNumber TEXT,
    Inlet TEXT,
    AutoSampler TEXT,
    AutoSamplerPosition TEXT);

CREATE TABLE MethodParameters (
    MethodParameterId INTEGER PRIMARY KEY AUTOINCREMENT,
    Value TEXT);

CREATE TABLE Methods (
    MethodId INTEGER PRIMARY KEY AUTOINCREMENT,
    HeaderId INTEGER NOT NULL REFERENCES Headers (HeaderId),
    MethodParameterId INTEGER NOT NULL REFERENCES MethodParameters (MethodParameterId),
    Value TEXT);

CREATE TABLE FlowTypes (
    FlowTypeId INTEGER PRIMARY KEY,
    Value TEXT);

INSERT INTO FlowTypes (FlowTypeId, Value) VALUES
    (1, 'InternalStandard'), (2, 'CalibrationStandard'), (3, 'Sample'), (4, 'Flush'), (5, 'M1M2'),
    (6, 'CoolPurge'), (7, 'C2Purge'), (8, 'C2TrapToC2C'), (9, 'C2CToC2F'), (10, 'C2CPurge'),
    (11, 'ForwardBakeOut');

CREATE TABLE Flows (
    FlowId INTEGER PRIMARY KEY AUTOINCREMENT,
    HeaderId INTEGER NOT NULL REFERENCES Headers (HeaderId),
    FlowTypeId INTEGER NOT NULL REFERENCES FlowTypes (FlowTypeId),
    Step TEXT,
    Volume REAL,
    VolumeSetpoint REAL,
    FlowRate REAL,
    FlowRateSetpoint REAL,
    DurationInSeconds INTEGER NOT NULL,
    InitialSystemPressure REAL,
    FinalSystemPressure REAL,
    InitialReservoirPressure REAL,
    FinalReservoirPressure REAL,
    InitialProportionalValveDAC INTEGER,
    FinalProportionalValveDAC INTEGER);

CREATE TABLE ZoneTemperatures (
    ZoneTemperatureId INTEGER PRIMARY KEY AUTOINCREMENT,
    HeaderId INTEGER NOT NULL REFERENCES Headers (HeaderId),
    Step TEXT,
    M1 REAL, M1Setpoint REAL,
    M2 REAL, M2Setpoint REAL,
    M3 REAL, M3Setpoint REAL,
    M4 REAL, M4Setpoint REAL,
    M1BulkHead REAL, M1BulkHeadSetpoint REAL,
    M2BulkHead REAL, M2BulkHeadSetpoint REAL,
    FrontRotaryValvePlate REAL, FrontRotaryValvePlateSetpoint REAL,
    BackRotaryValvePlate REAL, BackRotaryValvePlateSetpoint REAL,
    GCTransferLine REAL, GCTransferLineSetpoint REAL,
    SampleTransferLine REAL, SampleTransferLineSetpoint REAL);

CREATE TABLE RotaryValvePositions (
    RotaryValvePositionId INTEGER PRIMARY KEY AUTOINCREMENT,
    HeaderId INTEGER NOT NULL REFERENCES Headers (HeaderId),
    Step TEXT,
    StreamPosition TEXT, StreamVoltage REAL, StreamVoltageSetpoint REAL,
    TrapPosition TEXT, TrapVoltage REAL, TrapVoltageSetpoint REAL,
    LoopPosition TEXT, LoopVoltage REAL, LoopVoltageSetpoint REAL);

CREATE TABLE ASRotaries (
    ASRotaryId INTEGER PRIMARY KEY AUTOINCREMENT,
    HeaderId INTEGER NOT NULL REFERENCES Headers (HeaderId),
    Step TEXT,
    Inlet TEXT,
    RotaryValve REAL, RotaryValveSetpoint REAL,
    TransferLine REAL, TransferLineSetpoint REAL,
    Sample REAL, SampleSetpoint REAL);

CREATE TABLE AS7650 (
    AS7650Id INTEGER PRIMARY KEY AUTOINCREMENT,
    HeaderId INTEGER NOT NULL REFERENCES Headers (HeaderId),
    Step TEXT,
    Inlet TEXT,
    Position TEXT,
    Gripper REAL, GripperSetpoint REAL,
    JunctionBlock REAL, JunctionBlockSetpoint REAL,
    LoopValve REAL, LoopValveSetpoint REAL,
    Oven REAL, OvenSetpoint REAL,
    TransferLine REAL, TransferLineSetpoint REAL,
    TransferLine2 REAL, TransferLine2Setpoint REAL,
    TrayA INTEGER, TrayB INTEGER,
    X REAL, XSetpoint REAL,
    Y REAL, YSetpoint REAL,
    Z REAL);

CREATE TABLE Events (
    EventId INTEGER PRIMARY KEY AUTOINCREMENT,
    HeaderId INTEGER NOT NULL REFERENCES Headers (HeaderId),
    Step TEXT,
    StartTime DATETIME,
    EndTime DATETIME,
    DurationInSeconds INTEGER NOT NULL,
    Error TEXT);

CREATE TABLE OtherDataPointTypes (
    OtherDataPointTypeId INTEGER PRIMARY KEY,
    Value TEXT);

INSERT INTO OtherDataPointTypes (OtherDataPointTypeId, Value) VALUES (1, 'IsContinueOnErrorEnabled');

CREATE TABLE OtherDataPoints (
    OtherDataPointId INTEGER PRIMARY KEY AUTOINCREMENT,
    HeaderId INTEGER NOT NULL REFERENCES Headers (HeaderId),
    OtherDataPointTypeId INTEGER NOT NULL REFERENCES OtherDataPointTypes (OtherDataPointTypeId),
    Value TEXT);

INSERT INTO Versions (DatabaseVersion) VALUES ('1.1');
