#!/bin/sh
# Stand-in for the external firmware flashing tool (setting FLASH-TOOL): prints which platform and
# firmware file it was asked to flash (arguments: PLATFORM FIRMWARE_FILE); with env FLASHER_LOG set,
# also appends that line to the file it names.
line="flash platform=$1 firmware=$2"
echo "$line"
if [ -n "$FLASHER_LOG" ]; then echo "$line" >> "$FLASHER_LOG"; fi
