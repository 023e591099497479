-- The database DeskFramework.dll: insert is positional and select reads columns 1 to 4, so dict
-- keeps these five columns in this order; load_index reads the position from column 2 of libs.
CREATE TABLE dict(word TEXT, explains TEXT, phonetic TEXT, usphonetic TEXT, ukphonetic TEXT);
CREATE TABLE libs(id INTEGER PRIMARY KEY, name TEXT UNIQUE, pos INTEGER);
