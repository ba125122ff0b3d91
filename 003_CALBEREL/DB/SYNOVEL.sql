-- SYNOVEL: Zylinder- und Getriebedaten des ETH-Assistenten (SQLite; der Build erzeugt daraus DB/SYNOVEL.mdb)
CREATE TABLE GUISTR (REF INTEGER PRIMARY KEY, DE TEXT, EN TEXT, FR TEXT);
INSERT INTO GUISTR VALUES
 (1, 'Abbrechen', 'Cancel', 'Annuler'),
 (2, '< Zurück', '< Back', '< Retour'),
 (3, 'Weiter >', 'Next >', 'Suivant >'),
 (10, 'ETH Zylinder-Assistent', 'ETH cylinder wizard', 'Assistant vérin ETH'),
 (110, 'Baugröße wählen', 'Select the size', 'Choisir la taille'),
 (120, 'Spindelsteigung wählen', 'Select the lead', 'Choisir le pas'),
 (121, 'mm/Umdrehung', 'mm/revolution', 'mm/tour'),
 (130, 'Motoranbauposition wählen', 'Select the motor position', 'Choisir la position du moteur'),
 (140, 'Nachschmierung wählen', 'Select the relubrication', 'Choisir la relubrification'),
 (150, 'Motorflansch wählen', 'Select the motor flange', 'Choisir la bride moteur'),
 (160, 'Montageart wählen', 'Select the mounting', 'Choisir le montage'),
 (170, 'Kolbenstange wählen', 'Select the piston rod', 'Choisir la tige'),
 (180, 'Option wählen', 'Select the option', 'Choisir l''option'),
 (190, 'Hub wählen', 'Select the stroke', 'Choisir la course'),
 (191, 'Hub in mm', 'Stroke in mm', 'Course en mm'),
 (192, 'Hub außerhalb des Bereichs', 'Stroke out of range', 'Course hors limites'),
 (193, 'Nochmals eingeben? Sonst gilt', 'Enter again? Otherwise taken:', 'Saisir de nouveau ? Sinon :'),
 (200, 'Schutzart wählen', 'Select the protection class', 'Choisir la protection'),
 (300, 'Getriebe wählen', 'Select the gear', 'Choisir le réducteur'),
 (310, 'Übersetzung', 'Ratio', 'Rapport'),
 (320, 'Getriebe vollständig', 'Gear complete', 'Réducteur complet'),
 (330, 'Trägheitsmoment [kgmm²]', 'Inertia [kgmm²]', 'Inertie [kgmm²]'),
 (340, 'Maximaldrehzahl [1/min]', 'Max. speed [rpm]', 'Vitesse max. [tr/min]'),
 (501, 'Hinweis: langer Hub, Knickung prüfen', 'Note: long stroke, check buckling', 'Remarque : course longue, vérifier le flambage'),
 (502, 'Hinweis: Parallelanbau, Riemen beachten', 'Note: parallel motor, mind the belt', 'Remarque : moteur parallèle, attention à la courroie');

CREATE TABLE ETHORDERA (ID INTEGER, REF TEXT, DE TEXT, EN TEXT, FR TEXT);
INSERT INTO ETHORDERA VALUES
 (1, 'A', 'Inline', 'inline', 'en ligne'),
 (2, 'C', 'Parallel oben', 'parallel top', 'parallèle haut'),
 (3, 'E', 'Parallel unten', 'parallel bottom', 'parallèle bas');

CREATE TABLE ETHORDER1 (ID INTEGER, REF TEXT, DE TEXT, EN TEXT, FR TEXT);
INSERT INTO ETHORDER1 VALUES
 (1, '1', '2 Stk. M3 hinten', '2 x M3 rear', '2 x M3 arrière'),
 (2, '2', 'M3 oben + M5 links', 'M3 top + M5 left', 'M3 haut + M5 gauche'),
 (3, '3', 'M3 oben + M5 rechts', 'M3 top + M5 right', 'M3 haut + M5 droite');

CREATE TABLE ETHORDERK1A (ID INTEGER, REF TEXT, DE TEXT, EN TEXT, FR TEXT);
INSERT INTO ETHORDERK1A VALUES
 (1, 'K1A', 'Kupplung K1A', 'coupling K1A', 'accouplement K1A'),
 (2, 'P1A', 'Getriebeflansch P1A', 'gear flange P1A', 'bride réducteur P1A'),
 (3, 'K1D', 'Kupplung K1D', 'coupling K1D', 'accouplement K1D'),
 (4, 'XXX', 'freier Flansch', 'free flange', 'bride libre');

CREATE TABLE ETHORDERF (ID INTEGER, REF TEXT, DE TEXT, EN TEXT, FR TEXT);
INSERT INTO ETHORDERF VALUES
 (1, 'A', 'Grundausführung', 'basic', 'de base'),
 (2, 'B', 'Flansch vorne', 'front flange', 'bride avant'),
 (3, 'D', 'Fußbefestigung', 'foot mounting', 'fixation par pieds');

CREATE TABLE ETHORDERM (ID INTEGER, REF TEXT, DE TEXT, EN TEXT, FR TEXT);
INSERT INTO ETHORDERM VALUES
 (1, 'C', 'Außengewinde', 'male thread', 'filetage mâle'),
 (2, 'K', 'Kugelgelenk', 'ball joint', 'rotule'),
 (3, 'T', 'Innengewinde', 'female thread', 'filetage femelle');

CREATE TABLE ETHORDERN (ID INTEGER, REF TEXT, DE TEXT, EN TEXT, FR TEXT);
INSERT INTO ETHORDERN VALUES
 (1, 'N', 'Standard', 'standard', 'standard'),
 (2, 'A', 'ATEX', 'ATEX', 'ATEX');

CREATE TABLE ETHORDERHUB (ID INTEGER, REF TEXT, DE TEXT, EN TEXT, FR TEXT);
INSERT INTO ETHORDERHUB VALUES
 (1, '0050', '50 mm', '50 mm', '50 mm'),
 (2, '0100', '100 mm', '100 mm', '100 mm'),
 (3, '0400', '400 mm', '400 mm', '400 mm'),
 (4, 'XXXX', 'Hub nach Eingabe', 'user stroke', 'course saisie');

CREATE TABLE ETHORDERIP (ID INTEGER, REF TEXT, DE TEXT, EN TEXT, FR TEXT);
INSERT INTO ETHORDERIP VALUES
 (1, 'A', 'IP54', 'IP54', 'IP54'),
 (2, 'B', 'IP65', 'IP65', 'IP65');

CREATE TABLE ETHTYP (ID INTEGER, LEADSCREW INTEGER, MAXSPEED INTEGER, MAXACC INTEGER, SPINDLEDIA INTEGER,
 THREADDIA INTEGER, LX INTEGER, WEIGHT INTEGER, FK INTEGER, ACCURACYINL INTEGER, EFFICIENCYINL INTEGER,
 INERTIA0INL INTEGER, FORCEFACTORINL INTEGER, ACCURACYPAR INTEGER, EFFICIENCYPAR INTEGER, INERTIA0PAR INTEGER,
 FORCEFACTORPAR INTEGER, TORQUE100PAR INTEGER, TORQUE300PAR INTEGER, TORQUE3XXPAR INTEGER, INERTIAPERMETER INTEGER,
 EQUIDYNTRUSTFORCE INTEGER, STROKEMIN INTEGER, STROKEMAX INTEGER);
INSERT INTO ETHTYP VALUES
 (3205, 5, 300, 8, 12, 10, 50, 1200, 2500, 20, 90, 11, 1250, 25, 85, 14, 1180, 100, 300, 350, 23, 2000, 50, 1000),
 (3210, 10, 600, 8, 12, 10, 50, 1200, 2500, 20, 90, 13, 625, 25, 85, 16, 590, 100, 300, 350, 23, 1800, 50, 1000),
 (3216, 16, 960, 8, 12, 10, 50, 1200, 2500, 20, 90, 16, 391, 25, 85, 19, 369, 100, 300, 350, 23, 1500, 50, 1000),
 (5005, 5, 250, 8, 16, 16, 60, 2500, 4500, 20, 90, 30, 1250, 25, 85, 38, 1180, 100, 300, 350, 65, 4400, 50, 1200),
 (5010, 10, 500, 8, 16, 16, 60, 2500, 4500, 20, 90, 33, 625, 25, 85, 41, 590, 100, 300, 350, 65, 4000, 50, 1200),
 (5020, 20, 1000, 8, 16, 16, 60, 2500, 4500, 20, 90, 40, 313, 25, 85, 48, 295, 100, 300, 350, 65, 3200, 50, 1200),
 (8005, 5, 208, 8, 25, 20, 80, 6500, 12000, 20, 90, 150, 1250, 25, 85, 180, 1180, 100, 300, 350, 390, 9000, 50, 1500),
 (8010, 10, 417, 8, 25, 20, 80, 6500, 12000, 20, 90, 160, 625, 25, 85, 190, 590, 100, 300, 350, 390, 8500, 50, 1500),
 (8032, 32, 1333, 8, 25, 20, 80, 6500, 12000, 20, 90, 220, 195, 25, 85, 250, 184, 100, 300, 350, 390, 5000, 50, 1500),
 (10010, 10, 333, 8, 32, 27, 100, 11000, 21000, 20, 90, 520, 625, 25, 85, 600, 590, 100, 300, 350, 1000, 15000, 100, 2000),
 (10020, 20, 667, 8, 32, 27, 100, 11000, 21000, 20, 90, 560, 313, 25, 85, 640, 295, 100, 300, 350, 1000, 12000, 100, 2000),
 (12510, 10, 267, 8, 40, 30, 120, 19000, 35000, 20, 90, 1300, 625, 25, 85, 1500, 590, 100, 300, 350, 2500, 25000, 100, 2000),
 (12520, 20, 533, 8, 40, 30, 120, 19000, 35000, 20, 90, 1400, 313, 25, 85, 1600, 295, 100, 300, 350, 2500, 21000, 100, 2000);

CREATE TABLE GEARTYPE (REF INTEGER, DE TEXT, EN TEXT, FR TEXT, GEAR_I TEXT);
INSERT INTO GEARTYPE VALUES
 (0, 'kein Getriebe', 'no gear', 'sans réducteur', ''),
 (1, 'Getriebe nach Eingabe', 'user gear', 'réducteur saisi', ''),
 (2060, 'PLE 60 Planetengetriebe', 'PLE 60 planetary gear', 'PLE 60 réducteur planétaire', '3;5;10;'),
 (2090, 'PLE 80 Planetengetriebe', 'PLE 80 planetary gear', 'PLE 80 réducteur planétaire', '3;5;8;10;');

CREATE TABLE GEAR (REF INTEGER, GEARRATIO TEXT, MAXSPEED INTEGER, INERTIA INTEGER);
INSERT INTO GEAR VALUES
 (2060, ';3;', 4500, 15),
 (2060, ';5;', 4000, 12),
 (2060, ';10;', 3500, 9),
 (2090, ';3;', 4200, 40),
 (2090, ';5;', 3800, 30),
 (2090, ';8;', 3800, 26),
 (2090, ';10;', 3800, 24);

CREATE TABLE ETH_GEAR (ETH_OPT5 TEXT, GEAR_TYPE TEXT);
INSERT INTO ETH_GEAR VALUES ('P1A', 'PLE 60');
