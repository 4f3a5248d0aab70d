-- Schema of SJEntries.mdb, as frmmain.cs reads it. RegCode is read by position: id, RegKey, date written.
CREATE TABLE Entries (EntryID INTEGER PRIMARY KEY AUTOINCREMENT, EntryDate DATETIME, Testament TEXT, Book TEXT, Verse TEXT, ScriptureNote TEXT, SpiritualNote TEXT, Keywords TEXT);
CREATE TABLE RegCode (RegID INTEGER PRIMARY KEY AUTOINCREMENT, RegKey TEXT, RegDate DATETIME DEFAULT (datetime('now', 'localtime')));
