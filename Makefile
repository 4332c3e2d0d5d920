# `make` builds the program and the stand-ins in stubs/; `make test` builds everything and runs
# the tests under Xvfb; `make run` starts the program against the site stand-in on PORT.
PORT ?= 8086
# Without a sound card, ALSA gets the null device of stubs/asound.conf.
SOUND = $(if $(wildcard /dev/snd/pcm*),,ALSA_CONFIG_PATH=$(CURDIR)/stubs/asound.conf)
STUBS = PATH=$(CURDIR)/stubs:$$PATH LD_LIBRARY_PATH=$(CURDIR)/bin $(SOUND)

all:
	xbuild /nologo /verbosity:quiet src/TicketBot.csproj
	mcs -nologo -out:bin/SiteStub.exe -r:System.Drawing -r:System.Web stubs/SiteStub.cs
	gcc -shared -fPIC -o bin/libwininet.so stubs/wininet.c

test: all
	mcs -nologo -target:library -out:bin/BotTests.dll -pkg:nunit -r:bin/TicketBot.exe -r:System.Windows.Forms -r:System.Drawing -r:System.Web tests/*.cs
	sed 's#"uriBase" value="[^"]*"#"uriBase" value="http://127.0.0.1:8087/"#' src/App.config > bin/BotTests.dll.config
	cd bin && $(STUBS) xvfb-run -a -s "-screen 0 1280x1024x24" nunit-console -nologo -noshadow BotTests.dll

run: all
	sed 's#"uriBase" value="[^"]*"#"uriBase" value="http://127.0.0.1:$(PORT)/"#' src/App.config > bin/TicketBot.exe.config
	mono bin/SiteStub.exe $(PORT) stubs & stub=$$!; $(STUBS) mono bin/TicketBot.exe; kill $$stub
