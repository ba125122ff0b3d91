-- Objektbeschreibung: Quelle des PD-Imports (Entwicklerfunktion)
CREATE TABLE Objektliste (Objekt_Id INTEGER, Objekt_Name TEXT, FLAGS INTEGER, DSP_TYPE INTEGER, BUS_TYPE1 INTEGER,
 "INDEX" INTEGER, SUBINDEX INTEGER);
INSERT INTO Objektliste VALUES
 (101, 'ControlWord', 10, 14, 6, 1100, 1),
 (102, 'StatusWord', 8, 14, 6, 1000, 4),
 (103, 'Position.Actual', 8, 6, 4, 2200, 1),
 (104, 'Intern', 0, 6, 4, 9000, 1);

CREATE TABLE Objektbeschreibung (Objekt_Id INTEGER, "Profibus-Nr" TEXT, "CAN-Bus-Nr" TEXT, "Key" INTEGER,
 Beschreibung TEXT, Minimalwert INTEGER, Maximalwert INTEGER, ID INTEGER, "Objektname deutsch" TEXT,
 "I20 T11" BOOLEAN, "I21 T11" BOOLEAN, "I20 T20" BOOLEAN, "I21 T20" BOOLEAN, "I20 T30" BOOLEAN,
 "I21 T30" BOOLEAN, "I20 T40" BOOLEAN, "I21 T40" BOOLEAN, "I20 T70" BOOLEAN, "I21 T70" BOOLEAN);
INSERT INTO Objektbeschreibung VALUES
 (101, '1/5', '6040', 1, 'control word of the ''drive''', 0, 65535, 1, 'Steuerwort', 1, 0, 1, 0, 0, 0, 0, 0, 0, 0),
 (102, '2', '', 2, 'status word', 0, 65535, 2, 'Zustandswort', 0, 1, 1, 0, 0, 0, 0, 0, 1, 0),
 (104, '300', '', 4, 'internal', 0, 0, 4, 'Intern', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
