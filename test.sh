#!/usr/bin/env bash
# Installs the Debian packages that the build and the tests need, builds the program, its
# tests and the device stand-in, and runs the tests under Xvfb (a print queue of CUPS and the
# stand-in of stubs/ included). Ends with the line "N passed, N failed".
set -u
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive
apt-get update -qq && apt-get install -y -qq --no-install-recommends mono-devel mono-xbuild \
    libnunit-cil-dev nunit-console xvfb xauth socat gcc libc6-dev cups cups-bsd \
    printer-driver-cups-pdf poppler-utils > /dev/null || exit 1
# A PDF print queue of CUPS, the default printer, writing its pages where the tests read them
sed -i 's|^Out .*|Out /var/spool/cups-pdf/tests|' /etc/cups/cups-pdf.conf
pgrep -x cupsd > /dev/null || cupsd
for try in 1 2 3 4 5 6 7 8 9 10; do lpstat -r > /dev/null 2>&1 && break; sleep 1; done
lpadmin -p PDF -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd -E 2> /dev/null && lpadmin -d PDF || exit 1
xbuild /nologo /v:minimal tests/ManagerTests.csproj > tests/build.log 2>&1 || { cat tests/build.log; exit 1; }
bash stubs/device.sh --build || exit 1
export HOME=$(mktemp -d)
cd tests/bin
LD_PRELOAD=$PWD/../../stubs/bin/ptyserial.so MONO_IOMAP=all timeout 1800 \
    xvfb-run -a -s "-screen 0 1024x768x24" nunit-console ManagerTests.exe -nologo > test-output.log 2>&1
grep -v -E '^[A-Za-z]*Exception$' test-output.log
total=$(sed -n 's/.*<test-results [^>]*total="\([0-9]*\)".*/\1/p' TestResult.xml 2>/dev/null)
errors=$(sed -n 's/.*<test-results [^>]*errors="\([0-9]*\)".*/\1/p' TestResult.xml 2>/dev/null)
failures=$(sed -n 's/.*<test-results [^>]*failures="\([0-9]*\)".*/\1/p' TestResult.xml 2>/dev/null)
[ -n "$total" ] || { echo "0 passed, 1 failed" | tee summary.txt; exit 1; }
failed=$((errors + failures))
echo "$((total - failed)) passed, $failed failed" | tee summary.txt
[ "$failed" -eq 0 ]
