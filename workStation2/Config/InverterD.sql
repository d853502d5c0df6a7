-- Device library of workStation2. The build (Data.targets) runs this file through sqlite3 into
-- Config/InverterD.jpg, an SQLite database despite its name, which SqlManager.cs reads and
-- writes (os_Parameters) at run time.
--
-- Models (PdGroup.DevType; cn rows are listed under Chinese, en rows under English):
--   INVERTER  T200 (cn, versions 1.0.0 and 1.1.0), T200E (en, same versions)
--   SERVO     SV200 (cn), SV200E (en)
--   MULTI     T800_逆变 (cn), T800E_Inversion (en), and the rectifier axis the axis switch turns a
--             project into, T800_整流/T800E_Rectification: the T200/T200E tables, version 1.0.0
--   BLDC      BL300 (cn), BL300E (en); BL3D (cn and en: inf_Mapping sends it to BL3D, the BL300
--             tables, or to BL300E): four stations to switch between
--   AGV       Agv_CAN (cn and en): inf_Mapping sends it to Agv_CAN (CN) or Agv_CAN_E (EN)
--   VSMJ      DRAVEVIO's display model VSMJ: inf_Mapping sends it to T200 (CN) or T200E (EN)
--   HMI declared with no model: the entry dialog opens the INVERTER workspace for it.
-- Function codes: FunctNo "P0.03" (area = text before the dot), ID = decimal Modbus holding
-- register address (0xF003 = P0.03; P areas at 0xF0xx/0xF1xx, D0 monitor at 0x70xx, PF
-- manufacturer area at 0xFFxx; BLDC at 0x00xx/0x21xx; AGV = CANopen object index, sub-index 0).
-- Default1/MinValue/MaxValue are display values (raw / 10^DotPosition). Length is in 16-bit
-- words (2 = low word at ID, high word at ID+1); AGV uses 32 for its 32-bit objects.
-- WriteProperty: 0 read/write, 1 write when stopped, 2 read/write factory calibration,
-- 32 read-only. Show containing '-' marks a signed value. Protected: 0 normal, 1 hidden under
-- password protection, 2 values listed in ProtectValue ("1;3") protected.

CREATE TABLE inf_Mapping (
    CorpName     TEXT,
    DisplayModel TEXT,
    Language     TEXT,
    ActualModel  TEXT
);

CREATE TABLE PdGroup (
    DevType  TEXT,
    ClassP   TEXT,
    Language TEXT,
    VersionL TEXT
);

CREATE TABLE InvGroup (
    DevType          TEXT,
    FunctNo          TEXT,
    FunctGroup       TEXT,
    AvailableVersion TEXT,
    Visible          INTEGER
);

CREATE TABLE inf_Parameters (
    DevType       TEXT,
    Version       TEXT,
    lang          TEXT,
    FunctNo       TEXT,
    ID            INTEGER,
    Name          TEXT,
    Default1      TEXT,
    MinValue      TEXT,
    MaxValue      TEXT,
    DotPosition   INTEGER,
    Unit          TEXT,
    Length        INTEGER,
    WriteProperty INTEGER,
    Show          TEXT,
    SpecialID     TEXT DEFAULT '0',
    Protected     INTEGER DEFAULT 0,
    ProtectValue  TEXT DEFAULT '',
    DetailDesc    TEXT
);

CREATE TABLE inf_Grid (
    sType TEXT,
    Ind   INTEGER,
    Name  TEXT,
    dot   INTEGER
);

CREATE TABLE SpcGroup (
    DevType  TEXT,
    Name     TEXT,
    Address  INTEGER,
    Property INTEGER
);

CREATE TABLE os_Parameters (
    FunctNo     TEXT,
    Name        TEXT,
    OriginalPara INTEGER,
    DevType     TEXT
);

-- Display model -> actual model per company and language (CN/EN).
INSERT INTO inf_Mapping (CorpName, DisplayModel, Language, ActualModel) VALUES
    ('DEFAULT',  'Agv_CAN', 'CN', 'Agv_CAN'),
    ('DEFAULT',  'Agv_CAN', 'EN', 'Agv_CAN_E'),
    ('PELRETO',  'Agv_CAN', 'CN', 'Agv_CAN'),
    ('PELRETO',  'Agv_CAN', 'EN', 'Agv_CAN_E'),
    ('DEFAULT',  'BL3D',    'CN', 'BL3D'),
    ('DEFAULT',  'BL3D',    'EN', 'BL300E'),
    ('PELRETO',  'BL3D',    'CN', 'BL3D'),
    ('PELRETO',  'BL3D',    'EN', 'BL300E'),
    ('WELLAVIK', 'WK-T200', 'CN', 'T200'),
    ('WELLAVIK', 'WK-T200', 'EN', 'T200E'),
    ('DRAVEVIO', 'VSMJ',    'CN', 'T200'),
    ('DRAVEVIO', 'VSMJ',    'EN', 'T200E');

INSERT INTO PdGroup (DevType, ClassP, Language, VersionL) VALUES
    ('T200',           'INVERTER', 'cn', '1.0.0'),
    ('T200',           'INVERTER', 'cn', '1.1.0'),
    ('T200E',          'INVERTER', 'en', '1.0.0'),
    ('T200E',          'INVERTER', 'en', '1.1.0'),
    ('SV200',          'SERVO',    'cn', '1.0.0'),
    ('SV200E',         'SERVO',    'en', '1.0.0'),
    ('T800_逆变',      'MULTI',    'cn', '1.0.0'),
    ('T800E_Inversion', 'MULTI',    'en', '1.0.0'),
    ('BL300',          'BLDC',     'cn', '1.0.0'),
    ('BL300E',         'BLDC',     'en', '1.0.0'),
    ('BL3D',           'BLDC',     'cn', '1.0.0'),
    ('BL3D',           'BLDC',     'en', '1.0.0'),
    ('Agv_CAN',        'AGV',      'cn', '1.0.0'),
    ('Agv_CAN',        'AGV',      'en', '1.0.0'),
    -- Groups without a model: the empty DevType is left out of the group list.
    ('',               'HMI',      'cn', ''),
    ('',               'HMI',      'en', ''),
    ('T200',           'VSMJ',     'cn', '1.0.0'),
    ('T200E',          'VSMJ',     'en', '1.0.0');

-- ---------------------------------------------------------------------------------------------
-- INVERTER T200 (Chinese)
-- ---------------------------------------------------------------------------------------------
INSERT INTO InvGroup (DevType, FunctNo, FunctGroup, AvailableVersion, Visible) VALUES
    ('T200', 'P0', '基本功能参数', '1.0.0;1.1.0', 1),
    ('T200', 'P1', '电机参数',     '1.0.0;1.1.0', 1),
    ('T200', 'D0', '监视参数',     '1.0.0;1.1.0', 1),
    ('T200', 'PF', '厂家参数',     '1.0.0;1.1.0', 2),
    ('T200', 'P9', '调试参数',     '1.0.0;1.1.0', 0);

INSERT INTO inf_Parameters (DevType, Version, lang, FunctNo, ID, Name, Default1, MinValue, MaxValue, DotPosition, Unit, Length, WriteProperty, Show, DetailDesc) VALUES
    ('T200', '1.0.0', 'cn', 'P0.00', 0xF000, '控制方式',     '0',     '0',     '2',       0, '',    1, 1,  '', '0:无速度传感器矢量控制 1:有速度传感器矢量控制 2:V/F控制'),
    ('T200', '1.0.0', 'cn', 'P0.01', 0xF001, '命令源选择',   '0',     '0',     '2',       0, '',    1, 0,  '', '0:操作面板 1:端子 2:通讯'),
    ('T200', '1.0.0', 'cn', 'P0.02', 0xF002, '频率源选择',   '0',     '0',     '9',       0, '',    1, 0,  '', '0:数字设定 9:通讯给定'),
    ('T200', '1.0.0', 'cn', 'P0.03', 0xF003, '最大频率',     '50.00', '50.00', '600.00',  2, 'Hz',  1, 1,  '', ''),
    ('T200', '1.0.0', 'cn', 'P0.04', 0xF004, '上限频率',     '50.00', '0.00',  '600.00',  2, 'Hz',  1, 0,  '', ''),
    ('T200', '1.0.0', 'cn', 'P0.05', 0xF005, '下限频率',     '0.00',  '0.00',  '600.00',  2, 'Hz',  1, 0,  '', ''),
    ('T200', '1.0.0', 'cn', 'P0.06', 0xF006, '数字设定频率', '50.00', '0.00',  '600.00',  2, 'Hz',  1, 0,  '', ''),
    ('T200', '1.0.0', 'cn', 'P0.17', 0xF011, '加速时间1',    '10.0',  '0.0',   '6500.0',  1, 's',   1, 0,  '', ''),
    ('T200', '1.0.0', 'cn', 'P0.18', 0xF012, '减速时间1',    '10.0',  '0.0',   '6500.0',  1, 's',   1, 0,  '', ''),
    ('T200', '1.0.0', 'cn', 'P0.19', 0xF013, '加减速时间单位', '1',   '0',     '2',       0, '',    1, 1,  '', '0: 1s; 1: 0.1s; 2: 0.01s (加速时间P0.17和减速时间P0.18的小数位)'),
    ('T200', '1.0.0', 'cn', 'P0.25', 0xF019, '恢复出厂设置', '0',     '0',     '1',       0, '',    1, 1,  '', '1: 恢复出厂设置'),
    ('T200', '1.0.0', 'cn', 'P0.21', 0xF015, '设定计数值',   '1000',  '1',     '1000000', 0, '',    2, 0,  '', '32位: 低字在F015, 高字在F016'),
    ('T200', '1.0.0', 'cn', 'P1.00', 0xF100, '电机类型选择', '0',     '0',     '1',       0, '',    1, 1,  '', '0:普通异步电机 1:变频异步电机'),
    ('T200', '1.0.0', 'cn', 'P1.01', 0xF101, '电机额定功率', '2.2',   '0.1',   '1000.0',  1, 'kW',  1, 1,  '', ''),
    ('T200', '1.0.0', 'cn', 'P1.02', 0xF102, '电机额定电压', '380',   '1',     '2000',    0, 'V',   1, 1,  '', ''),
    ('T200', '1.0.0', 'cn', 'P1.03', 0xF103, '电机额定电流', '5.00',  '0.01',  '655.35',  2, 'A',   1, 1,  '', ''),
    ('T200', '1.0.0', 'cn', 'P1.04', 0xF104, '电机额定频率', '50.00', '0.01',  '600.00',  2, 'Hz',  1, 1,  '', ''),
    ('T200', '1.0.0', 'cn', 'P1.05', 0xF105, '电机额定转速', '1460',  '1',     '65535',   0, 'rpm', 1, 1,  '', ''),
    ('T200', '1.0.0', 'cn', 'P1.37', 0xF125, '调谐选择',     '0',     '0',     '3',       0, '',    1, 1,  '', '0:无操作 1:静态自学习 2:动态自学习 3:完全静态自学习'),
    ('T200', '1.0.0', 'cn', 'D0.00', 0x7000, '运行频率',     '0.00',  '0.00',  '600.00',  2, 'Hz',  1, 32, '', ''),
    ('T200', '1.0.0', 'cn', 'D0.01', 0x7001, '设定频率',     '0.00',  '0.00',  '600.00',  2, 'Hz',  1, 32, '', ''),
    ('T200', '1.0.0', 'cn', 'D0.02', 0x7002, '母线电压',     '0.0',   '0.0',   '3000.0',  1, 'V',   1, 32, '', ''),
    ('T200', '1.0.0', 'cn', 'D0.03', 0x7003, '输出电压',     '0',     '0',     '1500',    0, 'V',   1, 32, '', ''),
    ('T200', '1.0.0', 'cn', 'D0.04', 0x7004, '输出电流',     '0.00',  '0.00',  '655.35',  2, 'A',   1, 32, '', ''),
    ('T200', '1.0.0', 'cn', 'D0.05', 0x7005, '输出功率',     '0.0',   '0.0',   '3276.7',  1, 'kW',  1, 32, '', ''),
    ('T200', '1.0.0', 'cn', 'D0.06', 0x7006, '输出转矩',     '0.0',   '-200.0', '200.0',  1, '%',   1, 32, '-', ''),
    ('T200', '1.0.0', 'cn', 'PF.00', 0xFF00, '厂家密码',     '0',     '0',     '65535',   0, '',    1, 0,  '', ''),
    ('T200', '1.0.0', 'cn', 'PF.02', 0xFF02, '功率校正系数', '100.0', '50.0',  '150.0',   1, '%',   1, 2,  '', ''),
    ('T200', '1.0.0', 'cn', 'PF.03', 0xFF03, '风扇控制',     '0',     '0',     '2',       0, '',    1, 0,  '', '0:运行时运转 1:一直运转 2:停止');

INSERT INTO inf_Grid (sType, Ind, Name, dot) VALUES
    ('T200', 0x7000, '运行频率', 2),
    ('T200', 0x7001, '设定频率', 2),
    ('T200', 0x7002, '母线电压', 1),
    ('T200', 0x7004, '输出电流', 2);

-- Self-learning (Property 0): the name picks the role (功率/电压/电流/频率/转速/类型).
INSERT INTO SpcGroup (DevType, Name, Address, Property) VALUES
    ('T200', '电机额定功率', 0xF101, 0),
    ('T200', '电机额定电压', 0xF102, 0),
    ('T200', '电机额定电流', 0xF103, 0),
    ('T200', '电机额定频率', 0xF104, 0),
    ('T200', '电机额定转速', 0xF105, 0),
    ('T200', '电机类型选择', 0xF100, 0);

-- ---------------------------------------------------------------------------------------------
-- INVERTER T200E (English)
-- ---------------------------------------------------------------------------------------------
INSERT INTO InvGroup (DevType, FunctNo, FunctGroup, AvailableVersion, Visible) VALUES
    ('T200E', 'P0', 'Basic function parameters',   '1.0.0;1.1.0', 1),
    ('T200E', 'P1', 'Motor parameters',            '1.0.0;1.1.0', 1),
    ('T200E', 'D0', 'Monitoring parameters',       '1.0.0;1.1.0', 1),
    ('T200E', 'PF', 'Manufacturer Specifications', '1.0.0;1.1.0', 2),
    ('T200E', 'P9', 'Debug parameters',            '1.0.0;1.1.0', 0);

INSERT INTO inf_Parameters (DevType, Version, lang, FunctNo, ID, Name, Default1, MinValue, MaxValue, DotPosition, Unit, Length, WriteProperty, Show, DetailDesc) VALUES
    ('T200E', '1.0.0', 'en', 'P0.00', 0xF000, 'Control mode',               '0',     '0',     '2',       0, '',    1, 1,  '', '0:sensorless vector 1:closed-loop vector 2:V/F'),
    ('T200E', '1.0.0', 'en', 'P0.01', 0xF001, 'Command source selection',   '0',     '0',     '2',       0, '',    1, 0,  '', '0:keypad 1:terminal 2:communication'),
    ('T200E', '1.0.0', 'en', 'P0.02', 0xF002, 'Frequency source selection', '0',     '0',     '9',       0, '',    1, 0,  '', '0:digital setting 9:communication'),
    ('T200E', '1.0.0', 'en', 'P0.03', 0xF003, 'Maximum frequency',          '50.00', '50.00', '600.00',  2, 'Hz',  1, 1,  '', ''),
    ('T200E', '1.0.0', 'en', 'P0.04', 0xF004, 'Upper limit frequency',      '50.00', '0.00',  '600.00',  2, 'Hz',  1, 0,  '', ''),
    ('T200E', '1.0.0', 'en', 'P0.05', 0xF005, 'Lower limit frequency',      '0.00',  '0.00',  '600.00',  2, 'Hz',  1, 0,  '', ''),
    ('T200E', '1.0.0', 'en', 'P0.06', 0xF006, 'Digital setting frequency',  '50.00', '0.00',  '600.00',  2, 'Hz',  1, 0,  '', ''),
    ('T200E', '1.0.0', 'en', 'P0.17', 0xF011, 'Acceleration time 1',        '10.0',  '0.0',   '6500.0',  1, 's',   1, 0,  '', ''),
    ('T200E', '1.0.0', 'en', 'P0.18', 0xF012, 'Deceleration time 1',        '10.0',  '0.0',   '6500.0',  1, 's',   1, 0,  '', ''),
    ('T200E', '1.0.0', 'en', 'P0.19', 0xF013, 'Acc/dec time unit',          '1',     '0',     '2',       0, '',    1, 1,  '', '0: 1 s; 1: 0.1 s; 2: 0.01 s (decimals of P0.17 and P0.18)'),
    ('T200E', '1.0.0', 'en', 'P0.25', 0xF019, 'Restore factory settings',   '0',     '0',     '1',       0, '',    1, 1,  '', '1: restore the factory settings'),
    ('T200E', '1.0.0', 'en', 'P0.21', 0xF015, 'Set count value',            '1000',  '1',     '1000000', 0, '',    2, 0,  '', '32-bit: low word at F015, high word at F016'),
    ('T200E', '1.0.0', 'en', 'P1.00', 0xF100, 'Motor type selection',       '0',     '0',     '1',       0, '',    1, 1,  '', '0:asynchronous motor 1:variable-frequency motor'),
    ('T200E', '1.0.0', 'en', 'P1.01', 0xF101, 'Motor rated power',          '2.2',   '0.1',   '1000.0',  1, 'kW',  1, 1,  '', ''),
    ('T200E', '1.0.0', 'en', 'P1.02', 0xF102, 'Motor rated voltage',        '380',   '1',     '2000',    0, 'V',   1, 1,  '', ''),
    ('T200E', '1.0.0', 'en', 'P1.03', 0xF103, 'Motor rated current',        '5.00',  '0.01',  '655.35',  2, 'A',   1, 1,  '', ''),
    ('T200E', '1.0.0', 'en', 'P1.04', 0xF104, 'Motor rated frequency',      '50.00', '0.01',  '600.00',  2, 'Hz',  1, 1,  '', ''),
    ('T200E', '1.0.0', 'en', 'P1.05', 0xF105, 'Motor rated speed',          '1460',  '1',     '65535',   0, 'rpm', 1, 1,  '', ''),
    ('T200E', '1.0.0', 'en', 'P1.37', 0xF125, 'Auto-tuning selection',      '0',     '0',     '3',       0, '',    1, 1,  '', '0:no operation 1:static 2:dynamic 3:complete static'),
    ('T200E', '1.0.0', 'en', 'D0.00', 0x7000, 'Running frequency',          '0.00',  '0.00',  '600.00',  2, 'Hz',  1, 32, '', ''),
    ('T200E', '1.0.0', 'en', 'D0.01', 0x7001, 'Set frequency',              '0.00',  '0.00',  '600.00',  2, 'Hz',  1, 32, '', ''),
    ('T200E', '1.0.0', 'en', 'D0.02', 0x7002, 'Bus voltage',                '0.0',   '0.0',   '3000.0',  1, 'V',   1, 32, '', ''),
    ('T200E', '1.0.0', 'en', 'D0.03', 0x7003, 'Output voltage',             '0',     '0',     '1500',    0, 'V',   1, 32, '', ''),
    ('T200E', '1.0.0', 'en', 'D0.04', 0x7004, 'Output current',             '0.00',  '0.00',  '655.35',  2, 'A',   1, 32, '', ''),
    ('T200E', '1.0.0', 'en', 'D0.05', 0x7005, 'Output power',               '0.0',   '0.0',   '3276.7',  1, 'kW',  1, 32, '', ''),
    ('T200E', '1.0.0', 'en', 'D0.06', 0x7006, 'Output torque',              '0.0',   '-200.0', '200.0',  1, '%',   1, 32, '-', ''),
    ('T200E', '1.0.0', 'en', 'PF.00', 0xFF00, 'Manufacturer password',      '0',     '0',     '65535',   0, '',    1, 0,  '', ''),
    ('T200E', '1.0.0', 'en', 'PF.02', 0xFF02, 'Power correction factor',    '100.0', '50.0',  '150.0',   1, '%',   1, 2,  '', ''),
    ('T200E', '1.0.0', 'en', 'PF.03', 0xFF03, 'Fan control',                '0',     '0',     '2',       0, '',    1, 0,  '', '0:runs while running 1:always on 2:off');

INSERT INTO inf_Grid (sType, Ind, Name, dot) VALUES
    ('T200E', 0x7000, 'Running frequency', 2),
    ('T200E', 0x7001, 'Set frequency',     2),
    ('T200E', 0x7002, 'Bus voltage',       1),
    ('T200E', 0x7004, 'Output current',    2);

-- The English role words are matched in lower case (power/voltage/current/frequency/speed/type).
INSERT INTO SpcGroup (DevType, Name, Address, Property) VALUES
    ('T200E', 'Motor rated power',     0xF101, 0),
    ('T200E', 'Motor rated voltage',   0xF102, 0),
    ('T200E', 'Motor rated current',   0xF103, 0),
    ('T200E', 'Motor rated frequency', 0xF104, 0),
    ('T200E', 'Motor rated speed',     0xF105, 0),
    ('T200E', 'Motor type selection',  0xF100, 0);

-- Protection: PF.02 is hidden under password protection, value 2 of PF.03 and value 9 (communication)
-- of P0.02 are protected.
UPDATE inf_Parameters SET Protected = 1 WHERE DevType IN ('T200', 'T200E') AND FunctNo = 'PF.02';
UPDATE inf_Parameters SET Protected = 2, ProtectValue = '2' WHERE DevType IN ('T200', 'T200E') AND FunctNo = 'PF.03';
UPDATE inf_Parameters SET Protected = 2, ProtectValue = '9' WHERE DevType IN ('T200', 'T200E') AND FunctNo = 'P0.02';

-- T800 inverter and rectifier axes (MULTI; the names are the language texts T800_inversion and
-- T800_rectification, which the axis switch sets; a project is made as the inverter): the
-- T200/T200E tables of version 1.0.0.
INSERT INTO InvGroup (DevType, FunctNo, FunctGroup, AvailableVersion, Visible)
    SELECT CASE DevType WHEN 'T200' THEN 'T800_逆变' ELSE 'T800E_Inversion' END, FunctNo, FunctGroup, '1.0.0', Visible
    FROM InvGroup WHERE DevType IN ('T200', 'T200E');
INSERT INTO InvGroup (DevType, FunctNo, FunctGroup, AvailableVersion, Visible)
    SELECT CASE DevType WHEN 'T200' THEN 'T800_整流' ELSE 'T800E_Rectification' END, FunctNo, FunctGroup, '1.0.0', Visible
    FROM InvGroup WHERE DevType IN ('T200', 'T200E');
INSERT INTO inf_Parameters
    SELECT CASE DevType WHEN 'T200' THEN 'T800_逆变' ELSE 'T800E_Inversion' END, Version, lang, FunctNo, ID, Name, Default1,
           MinValue, MaxValue, DotPosition, Unit, Length, WriteProperty, Show, SpecialID, Protected, ProtectValue, DetailDesc
    FROM inf_Parameters WHERE DevType IN ('T200', 'T200E');
INSERT INTO inf_Parameters
    SELECT CASE DevType WHEN 'T200' THEN 'T800_整流' ELSE 'T800E_Rectification' END, Version, lang, FunctNo, ID, Name, Default1,
           MinValue, MaxValue, DotPosition, Unit, Length, WriteProperty, Show, SpecialID, Protected, ProtectValue, DetailDesc
    FROM inf_Parameters WHERE DevType IN ('T200', 'T200E') AND Version = '1.0.0';
INSERT INTO inf_Grid
    SELECT CASE sType WHEN 'T200' THEN 'T800_逆变' ELSE 'T800E_Inversion' END, Ind, Name, dot
    FROM inf_Grid WHERE sType IN ('T200', 'T200E');
INSERT INTO inf_Grid
    SELECT CASE sType WHEN 'T200' THEN 'T800_整流' ELSE 'T800E_Rectification' END, Ind, Name, dot
    FROM inf_Grid WHERE sType IN ('T200', 'T200E');
INSERT INTO SpcGroup
    SELECT CASE DevType WHEN 'T200' THEN 'T800_逆变' ELSE 'T800E_Inversion' END, Name, Address, Property
    FROM SpcGroup WHERE DevType IN ('T200', 'T200E');

-- T200/T200E version 1.1.0: version 1.0.0 plus P0.23 jog frequency.
INSERT INTO inf_Parameters
    SELECT DevType, '1.1.0', lang, FunctNo, ID, Name, Default1, MinValue, MaxValue, DotPosition, Unit, Length,
           WriteProperty, Show, SpecialID, Protected, ProtectValue, DetailDesc
    FROM inf_Parameters WHERE DevType IN ('T200', 'T200E') AND Version = '1.0.0';
INSERT INTO inf_Parameters (DevType, Version, lang, FunctNo, ID, Name, Default1, MinValue, MaxValue, DotPosition, Unit, Length, WriteProperty, Show, DetailDesc) VALUES
    ('T200',  '1.1.0', 'cn', 'P0.23', 0xF017, '点动频率',      '2.00', '0.00', '600.00', 2, 'Hz', 1, 0, '', ''),
    ('T200E', '1.1.0', 'en', 'P0.23', 0xF017, 'Jog frequency', '2.00', '0.00', '600.00', 2, 'Hz', 1, 0, '', '');

-- ---------------------------------------------------------------------------------------------
-- SERVO SV200 (Chinese) / SV200E (English)
-- ---------------------------------------------------------------------------------------------
INSERT INTO InvGroup (DevType, FunctNo, FunctGroup, AvailableVersion, Visible) VALUES
    ('SV200',  'P0', '基本控制参数',               '1.0.0', 1),
    ('SV200',  'P1', '增益参数',                   '1.0.0', 1),
    ('SV200',  'D0', '监视参数',                   '1.0.0', 1),
    ('SV200E', 'P0', 'Basic control parameters',   '1.0.0', 1),
    ('SV200E', 'P1', 'Gain parameters',            '1.0.0', 1),
    ('SV200E', 'D0', 'Monitoring parameters',      '1.0.0', 1);

INSERT INTO inf_Parameters (DevType, Version, lang, FunctNo, ID, Name, Default1, MinValue, MaxValue, DotPosition, Unit, Length, WriteProperty, Show, DetailDesc) VALUES
    ('SV200', '1.0.0', 'cn', 'P0.00', 0xF000, '控制模式',     '0',     '0',     '2',          0, '',    1, 1,  '',  '0:位置模式 1:速度模式 2:转矩模式'),
    ('SV200', '1.0.0', 'cn', 'P0.01', 0xF001, '旋转方向',     '0',     '0',     '1',          0, '',    1, 1,  '',  '0:正向 1:反向'),
    ('SV200', '1.0.0', 'cn', 'P0.02', 0xF002, '电子齿轮分子', '1',     '1',     '1073741824', 0, '',    2, 0,  '',  '32位: 低字在F002, 高字在F003'),
    ('SV200', '1.0.0', 'cn', 'P0.04', 0xF004, '电子齿轮分母', '10000', '1',     '1073741824', 0, '',    2, 0,  '',  '32位: 低字在F004, 高字在F005'),
    ('SV200', '1.0.0', 'cn', 'P0.06', 0xF006, '速度指令',     '0',     '-6000', '6000',       0, 'rpm', 1, 0,  '-', ''),
    ('SV200', '1.0.0', 'cn', 'P1.00', 0xF100, '速度环增益',   '27.0',  '1.0',   '2000.0',     1, 'Hz',  1, 0,  '',  ''),
    ('SV200', '1.0.0', 'cn', 'P1.01', 0xF101, '速度积分时间', '21.75', '0.15',  '512.00',     2, 'ms',  1, 0,  '',  ''),
    ('SV200', '1.0.0', 'cn', 'P1.02', 0xF102, '位置环增益',   '48.0',  '0.0',   '2000.0',     1, '1/s', 1, 0,  '',  ''),
    ('SV200', '1.0.0', 'cn', 'D0.00', 0x7000, '电机转速',     '0',     '-6000', '6000',       0, 'rpm', 1, 32, '-', ''),
    ('SV200', '1.0.0', 'cn', 'D0.01', 0x7001, '转矩指令',     '0.0',   '-300.0', '300.0',     1, '%',   1, 32, '-', ''),
    ('SV200', '1.0.0', 'cn', 'D0.02', 0x7002, '输入脉冲计数', '0',     '0',     '2147483647', 0, '',    2, 32, '',  '32位: 低字在7002, 高字在7003'),
    ('SV200', '1.0.0', 'cn', 'D0.04', 0x7004, '母线电压',     '0.0',   '0.0',   '1000.0',     1, 'V',   1, 32, '',  ''),
    ('SV200E', '1.0.0', 'en', 'P0.00', 0xF000, 'Control mode',                  '0',     '0',     '2',          0, '',    1, 1,  '',  '0:position 1:speed 2:torque'),
    ('SV200E', '1.0.0', 'en', 'P0.01', 0xF001, 'Rotation direction',            '0',     '0',     '1',          0, '',    1, 1,  '',  '0:forward 1:reverse'),
    ('SV200E', '1.0.0', 'en', 'P0.02', 0xF002, 'Electronic gear numerator',     '1',     '1',     '1073741824', 0, '',    2, 0,  '',  '32-bit: low word at F002, high word at F003'),
    ('SV200E', '1.0.0', 'en', 'P0.04', 0xF004, 'Electronic gear denominator',   '10000', '1',     '1073741824', 0, '',    2, 0,  '',  '32-bit: low word at F004, high word at F005'),
    ('SV200E', '1.0.0', 'en', 'P0.06', 0xF006, 'Speed command',                 '0',     '-6000', '6000',       0, 'rpm', 1, 0,  '-', ''),
    ('SV200E', '1.0.0', 'en', 'P1.00', 0xF100, 'Speed loop gain',               '27.0',  '1.0',   '2000.0',     1, 'Hz',  1, 0,  '',  ''),
    ('SV200E', '1.0.0', 'en', 'P1.01', 0xF101, 'Speed integral time',           '21.75', '0.15',  '512.00',     2, 'ms',  1, 0,  '',  ''),
    ('SV200E', '1.0.0', 'en', 'P1.02', 0xF102, 'Position loop gain',            '48.0',  '0.0',   '2000.0',     1, '1/s', 1, 0,  '',  ''),
    ('SV200E', '1.0.0', 'en', 'D0.00', 0x7000, 'Motor speed',                   '0',     '-6000', '6000',       0, 'rpm', 1, 32, '-', ''),
    ('SV200E', '1.0.0', 'en', 'D0.01', 0x7001, 'Torque reference',              '0.0',   '-300.0', '300.0',     1, '%',   1, 32, '-', ''),
    ('SV200E', '1.0.0', 'en', 'D0.02', 0x7002, 'Input pulse count',             '0',     '0',     '2147483647', 0, '',    2, 32, '',  '32-bit: low word at 7002, high word at 7003'),
    ('SV200E', '1.0.0', 'en', 'D0.04', 0x7004, 'Bus voltage',                   '0.0',   '0.0',   '1000.0',     1, 'V',   1, 32, '',  '');

INSERT INTO inf_Grid (sType, Ind, Name, dot) VALUES
    ('SV200',  0x7000, '电机转速',         0),
    ('SV200',  0x7001, '转矩指令',         1),
    ('SV200',  0x7004, '母线电压',         1),
    ('SV200E', 0x7000, 'Motor speed',      0),
    ('SV200E', 0x7001, 'Torque reference', 1),
    ('SV200E', 0x7004, 'Bus voltage',      1);

-- ---------------------------------------------------------------------------------------------
-- BLDC BL300 (Chinese) / BL300E (English): codes at 0x00xx, monitor at 0x21xx (run state 0x2100)
-- ---------------------------------------------------------------------------------------------
INSERT INTO InvGroup (DevType, FunctNo, FunctGroup, AvailableVersion, Visible) VALUES
    ('BL300',  'P0', '基本参数',              '1.0.0', 1),
    ('BL300',  'D0', '监视参数',              '1.0.0', 1),
    ('BL300E', 'P0', 'Basic parameters',      '1.0.0', 1),
    ('BL300E', 'D0', 'Monitoring parameters', '1.0.0', 1);

INSERT INTO inf_Parameters (DevType, Version, lang, FunctNo, ID, Name, Default1, MinValue, MaxValue, DotPosition, Unit, Length, WriteProperty, Show, DetailDesc) VALUES
    ('BL300', '1.0.0', 'cn', 'P0.00', 0x0000, '控制方式',   '0',   '0',   '1',     0, '',    1, 1,  '', '0:速度闭环 1:开环'),
    ('BL300', '1.0.0', 'cn', 'P0.01', 0x0001, '运行方向',   '0',   '0',   '1',     0, '',    1, 0,  '', '0:正转 1:反转'),
    ('BL300', '1.0.0', 'cn', 'P0.02', 0x0002, '最高转速',   '3000', '100', '6000', 0, 'rpm', 1, 1,  '', ''),
    ('BL300', '1.0.0', 'cn', 'P0.03', 0x0003, '加速时间',   '1.0', '0.1', '100.0', 1, 's',   1, 0,  '', ''),
    ('BL300', '1.0.0', 'cn', 'P0.04', 0x0004, '减速时间',   '1.0', '0.1', '100.0', 1, 's',   1, 0,  '', ''),
    ('BL300', '1.0.0', 'cn', 'P0.05', 0x0005, '电机极对数', '4',   '1',   '32',    0, '',    1, 1,  '', ''),
    ('BL300', '1.0.0', 'cn', 'D0.00', 0x2100, '运行状态',   '0',   '0',   '3',     0, '',    1, 32, '', '1:正转运行 2:反转运行 3:停机'),
    ('BL300', '1.0.0', 'cn', 'D0.01', 0x2101, '实际转速',   '0',   '0',   '6000',  0, 'rpm', 1, 32, '', ''),
    ('BL300', '1.0.0', 'cn', 'D0.02', 0x2102, '输出电流',   '0.0', '0.0', '100.0', 1, 'A',   1, 32, '', ''),
    ('BL300', '1.0.0', 'cn', 'D0.03', 0x2103, '母线电压',   '0',   '0',   '100',   0, 'V',   1, 32, '', ''),
    ('BL300', '1.0.0', 'cn', 'D0.04', 0x2104, '故障代码',   '0',   '0',   '255',   0, '',    1, 32, '', ''),
    ('BL300E', '1.0.0', 'en', 'P0.00', 0x0000, 'Control mode',       '0',   '0',   '1',     0, '',    1, 1,  '', '0:closed-loop speed 1:open loop'),
    ('BL300E', '1.0.0', 'en', 'P0.01', 0x0001, 'Running direction',  '0',   '0',   '1',     0, '',    1, 0,  '', '0:forward 1:reverse'),
    ('BL300E', '1.0.0', 'en', 'P0.02', 0x0002, 'Maximum speed',      '3000', '100', '6000', 0, 'rpm', 1, 1,  '', ''),
    ('BL300E', '1.0.0', 'en', 'P0.03', 0x0003, 'Acceleration time',  '1.0', '0.1', '100.0', 1, 's',   1, 0,  '', ''),
    ('BL300E', '1.0.0', 'en', 'P0.04', 0x0004, 'Deceleration time',  '1.0', '0.1', '100.0', 1, 's',   1, 0,  '', ''),
    ('BL300E', '1.0.0', 'en', 'P0.05', 0x0005, 'Motor pole pairs',   '4',   '1',   '32',    0, '',    1, 1,  '', ''),
    ('BL300E', '1.0.0', 'en', 'D0.00', 0x2100, 'Running state',      '0',   '0',   '3',     0, '',    1, 32, '', '1:forward 2:reverse 3:stopped'),
    ('BL300E', '1.0.0', 'en', 'D0.01', 0x2101, 'Actual speed',       '0',   '0',   '6000',  0, 'rpm', 1, 32, '', ''),
    ('BL300E', '1.0.0', 'en', 'D0.02', 0x2102, 'Output current',     '0.0', '0.0', '100.0', 1, 'A',   1, 32, '', ''),
    ('BL300E', '1.0.0', 'en', 'D0.03', 0x2103, 'Bus voltage',        '0',   '0',   '100',   0, 'V',   1, 32, '', ''),
    ('BL300E', '1.0.0', 'en', 'D0.04', 0x2104, 'Fault code',         '0',   '0',   '255',   0, '',    1, 32, '', '');

INSERT INTO inf_Grid (sType, Ind, Name, dot) VALUES
    ('BL300',  0x2101, '实际转速',       0),
    ('BL300',  0x2102, '输出电流',       1),
    ('BL300',  0x2103, '母线电压',       0),
    ('BL300E', 0x2101, 'Actual speed',   0),
    ('BL300E', 0x2102, 'Output current', 1),
    ('BL300E', 0x2103, 'Bus voltage',    0);

-- BL3D (Chinese): the BL300 tables; the function page offers its stations 1-4.
INSERT INTO InvGroup (DevType, FunctNo, FunctGroup, AvailableVersion, Visible)
    SELECT 'BL3D', FunctNo, FunctGroup, AvailableVersion, Visible FROM InvGroup WHERE DevType = 'BL300';
INSERT INTO inf_Parameters
    SELECT 'BL3D', Version, lang, FunctNo, ID, Name, Default1, MinValue, MaxValue, DotPosition, Unit, Length,
           WriteProperty, Show, SpecialID, Protected, ProtectValue, DetailDesc
    FROM inf_Parameters WHERE DevType = 'BL300';
INSERT INTO inf_Grid SELECT 'BL3D', Ind, Name, dot FROM inf_Grid WHERE sType = 'BL300';

-- ---------------------------------------------------------------------------------------------
-- AGV Agv_CAN (Chinese) / Agv_CAN_E (English): CANopen objects (ID = index), sub-index 0
-- ---------------------------------------------------------------------------------------------
INSERT INTO InvGroup (DevType, FunctNo, FunctGroup, AvailableVersion, Visible) VALUES
    ('Agv_CAN',   'P0', '运行参数',             '1.0.0', 1),
    ('Agv_CAN',   'D0', '状态监视',             '1.0.0', 1),
    ('Agv_CAN_E', 'P0', 'Operating parameters', '1.0.0', 1),
    ('Agv_CAN_E', 'D0', 'Status monitoring',    '1.0.0', 1);

INSERT INTO inf_Parameters (DevType, Version, lang, FunctNo, ID, Name, Default1, MinValue, MaxValue, DotPosition, Unit, Length, WriteProperty, Show, DetailDesc) VALUES
    ('Agv_CAN', '1.0.0', 'cn', 'P0.00', 0x6040, '控制字',   '0',    '0',      '65535',  0, '',      1,  0,  '',  ''),
    ('Agv_CAN', '1.0.0', 'cn', 'P0.01', 0x6060, '运行模式', '3',    '0',      '10',     0, '',      1,  0,  '',  '1:位置模式 3:速度模式 4:转矩模式'),
    ('Agv_CAN', '1.0.0', 'cn', 'P0.02', 0x60FF, '目标速度', '0',    '-3000',  '3000',   0, 'rpm',   32, 0,  '-', ''),
    ('Agv_CAN', '1.0.0', 'cn', 'P0.03', 0x6083, '加速度',   '1000', '1',      '100000', 0, 'rpm/s', 32, 0,  '',  ''),
    ('Agv_CAN', '1.0.0', 'cn', 'P0.04', 0x1017, '心跳周期', '1000', '0',      '65535',  0, 'ms',    1,  0,  '',  ''),
    ('Agv_CAN', '1.0.0', 'cn', 'D0.00', 0x6041, '状态字',   '0',    '0',      '65535',  0, '',      1,  32, '',  ''),
    ('Agv_CAN', '1.0.0', 'cn', 'D0.01', 0x606C, '实际速度', '0',    '-3000',  '3000',   0, 'rpm',   32, 32, '-', ''),
    ('Agv_CAN', '1.0.0', 'cn', 'D0.02', 0x6064, '实际位置', '0',    '-2147483648', '2147483647', 0, '', 32, 32, '-', ''),
    ('Agv_CAN_E', '1.0.0', 'en', 'P0.00', 0x6040, 'Control word',           '0',    '0',      '65535',  0, '',      1,  0,  '',  ''),
    ('Agv_CAN_E', '1.0.0', 'en', 'P0.01', 0x6060, 'Operation mode',         '3',    '0',      '10',     0, '',      1,  0,  '',  '1:position 3:velocity 4:torque'),
    ('Agv_CAN_E', '1.0.0', 'en', 'P0.02', 0x60FF, 'Target velocity',        '0',    '-3000',  '3000',   0, 'rpm',   32, 0,  '-', ''),
    ('Agv_CAN_E', '1.0.0', 'en', 'P0.03', 0x6083, 'Profile acceleration',   '1000', '1',      '100000', 0, 'rpm/s', 32, 0,  '',  ''),
    ('Agv_CAN_E', '1.0.0', 'en', 'P0.04', 0x1017, 'Producer heartbeat time', '1000', '0',     '65535',  0, 'ms',    1,  0,  '',  ''),
    ('Agv_CAN_E', '1.0.0', 'en', 'D0.00', 0x6041, 'Status word',            '0',    '0',      '65535',  0, '',      1,  32, '',  ''),
    ('Agv_CAN_E', '1.0.0', 'en', 'D0.01', 0x606C, 'Actual velocity',        '0',    '-3000',  '3000',   0, 'rpm',   32, 32, '-', ''),
    ('Agv_CAN_E', '1.0.0', 'en', 'D0.02', 0x6064, 'Actual position',        '0',    '-2147483648', '2147483647', 0, '', 32, 32, '-', '');

INSERT INTO inf_Grid (sType, Ind, Name, dot) VALUES
    ('Agv_CAN',   0x6041, '状态字',          0),
    ('Agv_CAN',   0x606C, '实际速度',        0),
    ('Agv_CAN',   0x6064, '实际位置',        0),
    ('Agv_CAN_E', 0x6041, 'Status word',     0),
    ('Agv_CAN_E', 0x606C, 'Actual velocity', 0),
    ('Agv_CAN_E', 0x6064, 'Actual position', 0);

-- ---------------------------------------------------------------------------------------------
-- Oscilloscope channels, by display model. OriginalPara 1 = shipped (cannot be removed).
-- ---------------------------------------------------------------------------------------------
INSERT INTO os_Parameters (FunctNo, Name, OriginalPara, DevType) VALUES
    ('D0.00', '运行频率',          1, 'T200'),
    ('D0.02', '母线电压',          1, 'T200'),
    ('D0.04', '输出电流',          1, 'T200'),
    ('D0.06', '输出转矩',          0, 'T200'),
    ('D0.00', 'Running frequency', 1, 'T200E'),
    ('D0.02', 'Bus voltage',       1, 'T200E'),
    ('D0.04', 'Output current',    1, 'T200E'),
    ('D0.06', 'Output torque',     0, 'T200E'),
    ('D0.00', 'Running frequency', 1, 'WK-T200'),
    ('D0.04', 'Output current',    1, 'WK-T200'),
    ('D0.00', '运行频率',          1, 'T800_逆变'),
    ('D0.04', '输出电流',          1, 'T800_逆变'),
    ('D0.00', 'Running frequency', 1, 'T800E_Inversion'),
    ('D0.04', 'Output current',    1, 'T800E_Inversion'),
    ('D0.00', '电机转速',          1, 'SV200'),
    ('D0.01', '转矩指令',          1, 'SV200'),
    ('D0.00', 'Motor speed',       1, 'SV200E'),
    ('D0.01', 'Torque reference',  1, 'SV200E'),
    ('D0.01', '实际转速',          1, 'BL300'),
    ('D0.02', '输出电流',          1, 'BL300'),
    ('D0.01', 'Actual speed',      1, 'BL300E'),
    ('D0.02', 'Output current',    1, 'BL300E'),
    ('D0.01', '实际速度',          1, 'Agv_CAN'),
    ('D0.02', '实际位置',          1, 'Agv_CAN');
