# make test: builds the stand-in driver, the library, the demo and the tests, and runs the tests.
# make run: starts the demo against the stand-in device and its sample pulse file.
LIB = stubs/timetag/libtimetag.so
RUNNER = $(or $(NUGET_PACKAGES),$(HOME)/.nuget/packages)/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
export LD_LIBRARY_PATH := $(CURDIR)/stubs/timetag:$(LD_LIBRARY_PATH)

build: $(LIB)
	dotnet build tests/TimetagDemo.Tests.csproj -c Release

$(LIB): stubs/timetag/timetag.c
	gcc -shared -fPIC -O2 -Wall -o $@ $<

test: build
	xvfb-run -a mono $(RUNNER) tests/bin/Release/net48/TimetagDemo.Tests.dll -noappdomain

run: build
	TIMETAG_PULSES=stubs/timetag/pulses.txt mono TimetagDemo/bin/Release/net48/TimetagDemo.exe

.PHONY: build test run
