#!/bin/bash
# Runs the tests one program at a time, each group in its own test process with its own temp
# folder: each program registers its remoting names and IPC channel once per process, as it does
# when it runs alone. The run starts from an empty user registry (Mono keeps HKCU under HOME).
# A group that hangs on a window is stopped after 15 minutes and counts as failed.
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
rc=0
home=$(mktemp -d)
# The machine's registry (HKLM) of the run too, so no other run's InstallationPath is read.
export MONO_REGISTRY_PATH=$home/registry
for group in \
    "FullyQualifiedName!~NORSALIO.Tests.TransferManager&FullyQualifiedName!~NORSALIO.Tests.ComFacade&FullyQualifiedName!~NORSALIO.Tests.Outlook" \
    "FullyQualifiedName~NORSALIO.Tests.TransferManager" \
    "FullyQualifiedName~NORSALIO.Tests.ComFacade" \
    "FullyQualifiedName~NORSALIO.Tests.Outlook"; do
  tmp=$(mktemp -d)
  TMPDIR=$tmp HOME=$home timeout -k 30 900 xvfb-run -a dotnet test NORSALIO.sln --no-build --filter "$group" || rc=1
  # A test host left behind by a stopped group (only this group's: its TMPDIR).
  for p in $(pgrep -f testhost.net48.exe); do grep -qzx "TMPDIR=$tmp" /proc/$p/environ 2>/dev/null && kill -9 $p; done
  # A server stand-in that a failed test left running (only this group's: its data folder lies in TMPDIR).
  for p in $(pgrep -f "NorsalioServer.exe --port [0-9]* --data $tmp/"); do kill $p; done
  rm -rf "$tmp"
done
rm -rf "$home"
exit $rc
