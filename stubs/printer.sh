#!/usr/bin/env bash
# Stand-in for a printer: starts CUPS and, when the machine has no default printer, adds a cups-pdf
# queue named PDF as the default. Printed pages land as PDF files in ~/PDF.
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.2; done
if ! lpstat -d 2>/dev/null | grep -q 'system default destination:'; then
  lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd && lpadmin -d PDF
fi
