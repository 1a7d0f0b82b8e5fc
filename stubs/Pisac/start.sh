#!/usr/bin/env bash
# The printer (a device, not rebuilt): CUPS with Debian's cups-pdf. Starts cupsd and adds the
# default queue "PDF", which writes each print as a PDF file into ~/PDF.
set -euo pipefail
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
