#!/bin/sh
# Stand-in for the default printer, a device: CUPS with a cups-pdf queue "PDF" made the default.
# Run as root; safe to run twice. Each printed job lands as a PDF in the job owner's ~/PDF.
set -e
lpstat -r | grep -q 'is running' || cupsd
lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
