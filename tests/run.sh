#!/bin/bash
# Runs the tests one program at a time, each group in its own test process with its own temp and
# home folder: each program registers its remoting names and IPC channel once per process, as it
# does when it runs alone, and starts from an empty user registry (Mono keeps HKCU under HOME).
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
rc=0
for group in \
    "FullyQualifiedName!~NORSALIO.Tests.TransferManager&FullyQualifiedName!~NORSALIO.Tests.ComFacade&FullyQualifiedName!~NORSALIO.Tests.Outlook" \
    "FullyQualifiedName~NORSALIO.Tests.TransferManager" \
    "FullyQualifiedName~NORSALIO.Tests.ComFacade" \
    "FullyQualifiedName~NORSALIO.Tests.Outlook"; do
  tmp=$(mktemp -d)
  mkdir "$tmp/home"
  TMPDIR=$tmp HOME=$tmp/home xvfb-run -a dotnet test NORSALIO.sln --no-build --filter "$group" || rc=1
  rm -rf "$tmp"
done
exit $rc
