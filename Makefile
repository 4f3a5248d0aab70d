# Builds The Spiritual Journal for net48 with Debian's Mono. Output in bin/.
EXE = bin/SpiritualJournalPCCompanion.exe
MCS = mcs -sdk:4.8 -nowarn:436
WEBPORT = 8123
SOURCES = src/*.cs stubs/OleDb.cs stubs/AxWebBrowser.cs
REFS = -r:System.Windows.Forms -r:System.Drawing -r:System.Data -r:Mono.Data.Sqlite
BOOKS = genesis exodus leviticus numbers deuteronomy joshua judges ruth 1samuel 2samuel 1kings 2kings \
	1chronicles 2chronicles ezra nehemiah esther job psalms proverbs ecclesiastes solomon isaiah jeremiah \
	lamentations ezekiel daniel hosea joel amos obadiah jonah micah nahum habakkuk zephaniah haggai \
	zechariah malachi matthew mark luke john acts romans 1corinthians 2corinthians galatians ephesians \
	philippians colossians 1thessalonians 2thessalonians 1timothy 2timothy titus philemon hebrews james \
	1peter 2peter 1john 2john 3john jude revelation

all: $(EXE) bin/SJEntries.mdb bin/WebStub.exe $(BOOKS:%=bin/kjv/%.html)

bin/SpiritualJournalPCCompanion.frmMain.resources: src/frmmain.resx
	mkdir -p bin
	resgen $< $@

$(EXE): $(SOURCES) bin/SpiritualJournalPCCompanion.frmMain.resources
	$(MCS) -target:winexe -out:$@ $(REFS) \
		-resource:bin/SpiritualJournalPCCompanion.frmMain.resources $(SOURCES)

# Made from the schema only when bin/ has none, so that a rebuild never wipes a journal.
bin/SJEntries.mdb:
	mkdir -p bin
	sqlite3 $@ < src/SJEntries.sql

bin/WebStub.exe: stubs/WebStub.cs
	mkdir -p bin
	$(MCS) -out:$@ $<

bin/kjv/%.html:
	mkdir -p bin/kjv
	(echo '<html><body><pre>'; bible -l80 $*1:1-999:999 | sed 's/&/\&amp;/g; s/</\&lt;/g; s/>/\&gt;/g'; echo '</pre></body></html>') > $@

bin/tests.dll: tests/*.cs $(EXE)
	$(MCS) -target:library -out:$@ -r:$(EXE) $(REFS) \
		$$(pkg-config --libs nunit) tests/*.cs

test: all bin/tests.dll
	bash stubs/printer.sh
	MONO_IOMAP=all nunit-console -nologo -noshadow -noresult bin/tests.dll

run: all
	bash stubs/printer.sh
	mono bin/WebStub.exe $(WEBPORT) & stub=$$!; cd bin && http_proxy=http://127.0.0.1:$(WEBPORT) MONO_IOMAP=all mono SpiritualJournalPCCompanion.exe; kill $$stub

.PHONY: all test run
