-- CPX3_FBWIZ: Texte, Mapping-Objekte und DCP-Vorgaben des Feldbus-Assistenten (SQLite; der Build erzeugt daraus DB/CPX3_FBWIZ.MDB)
CREATE TABLE GUISTR (ID INTEGER PRIMARY KEY, GER TEXT, ENG TEXT);
INSERT INTO GUISTR VALUES
 (10, 'Abbrechen', 'Cancel'),
 (11, 'Fertig stellen', 'Finish'),
 (12, 'Weiter >', 'Next >'),
 (13, '< Zurück', '< Back'),
 (120, 'Profibus DP', 'Profibus DP'),
 (121, 'CANopen', 'CANopen'),
 (122, 'DeviceNet', 'DeviceNet'),
 (130, 'Ethernet Powerlink', 'Ethernet Powerlink'),
 (131, 'EtherCAT', 'EtherCAT'),
 (132, 'Profinet', 'Profinet'),
 (200, 'DCP Betriebsart', 'DCP run mode'),
 (20100, 'PAD', 'PAD'),
 (20101, 'Objekt SPS -> C3', 'Object PLC -> C3'),
 (20107, 'PAD wählen', 'Select PAD'),
 (20108, 'PAD löschen', 'Delete PAD'),
 (20109, '<hinzufügen>', '<add>'),
 (20110, 'PED', 'PED'),
 (20111, 'Objekt C3 -> SPS', 'Object C3 -> PLC'),
 (20117, 'PED wählen', 'Select PED'),
 (20118, 'PED löschen', 'Delete PED'),
 (20119, '<hinzufügen>', '<add>');

CREATE TABLE ERRORSTR (ID INTEGER PRIMARY KEY, GER TEXT, ENG TEXT);
INSERT INTO ERRORSTR VALUES
 (1, 'Konfigurationsfehler', 'Configuration error'),
 (2, 'Dieser Feldbus wird vom Assistenten nicht unterstützt', 'This fieldbus is not supported by the wizard'),
 (20000, 'Mehr als 16 PAD-Worte', 'More than 16 PAD words'),
 (20001, 'Mehr als 16 PED-Worte', 'More than 16 PED words'),
 (20998, 'Bitte zuerst eine Betriebsart wählen', 'Please select a run mode first'),
 (20999, 'Keine DCP-Betriebsart gewählt', 'No DCP run mode selected');

CREATE TABLE MAPPINGOBJS (IDXSIDX INTEGER, ONAME TEXT, OTYPE TEXT, WORDS INTEGER, DSPWORDS INTEGER, FLAGS INTEGER,
 PDSIGNO INTEGER, CANBusNo TEXT, DSPTYPE INTEGER, IXXTXX TEXT, REM1 TEXT);
INSERT INTO MAPPINGOBJS VALUES
 (1100001, 'ControlWord', 'U16', 1, 2, 10, 1, '6040', 14, 'I20T20;', 'control word'),
 (1901001, 'Position.Setpoint', 'I32', 2, 3, 10, 10, '607A', 6, 'I20T11;I20T20;', 'position setpoint'),
 (1902001, 'Position.Speed', 'I32', 2, 3, 10, 11, '6081', 6, 'I20T20;', 'speed setpoint'),
 (1903001, 'Pressure.Setpoint', 'I16', 1, 2, 10, 12, ' ', 14, 'I20T11;', 'pressure setpoint'),
 (1000004, 'StatusWord', 'U16', 1, 2, 8, 2, '6041', 14, 'I20T20;', 'status word'),
 (2200001, 'Position.Actual', 'I32', 2, 3, 8, 20, '6064', 6, 'I20T20;', 'actual position'),
 (2201001, 'Position.Error', 'I32', 2, 3, 8, 0, ' ', 6, 'I20T20;', 'following error'),
 (2202001, 'Pressure.Actual', 'I16', 1, 2, 8, 21, ' ', 14, 'I20T20;', 'actual pressure');

CREATE TABLE CHANGELOG (ID INTEGER PRIMARY KEY AUTOINCREMENT, DATUM TEXT DEFAULT CURRENT_TIMESTAMP,
 USER TEXT, REM1 TEXT, REM2 TEXT, REM3 TEXT);

CREATE TABLE DCPT20Default (IxxTxx TEXT, DCPrunMode INTEGER, PAD TEXT, PED TEXT, PADno INTEGER, PEDno INTEGER);
INSERT INTO DCPT20Default VALUES
 ('I20T20', 1, '1100001;1901001', '1000004;2200001', 1, 1),
 ('I32T20', 1, '1100001', '1000004', 1, 1);
