#!/bin/sh
# Setup of a run of the Lotus install wizard under Mono (not part of the product): lays out what
# a machine with Lotus Notes and the THRU client has. ROOT/Notes is the Notes client (notes.ini
# naming its data folder ROOT/Notes/Data, and a "notes" program that stands in for the client and
# logs the databases it is asked to open to ROOT/Notes/Data/opened.log); ROOT/THRU is the THRU
# client folder with the database template thru.ntf (a blank placeholder) and thru.ico. The
# registry values the wizard reads are written into Mono's registry store
# (MONO_REGISTRY_PATH, /etc/mono/registry when unset): HKLM\Software\Lotus\Notes Path, Name,
# MultiUser and HKLM\Software\THRU\Client InstallationPath.
# Usage: notes-setup.sh ROOT [MULTIUSER]   (MULTIUSER 0, the default, for a single-user client, or 1)
set -e
root=$(realpath -m "$1")
multi=${2:-0}
reg=${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software
mkdir -p "$root/Notes/Data" "$root/THRU" "$reg/lotus/notes" "$reg/thru/client"
printf '[Notes]\nDirectory=%s\n' "$root/Notes/Data" > "$root/Notes/notes.ini"
printf '#!/bin/sh\necho "$@" >> "%s/opened.log"\n' "$root/Notes/Data" > "$root/Notes/notes"
chmod +x "$root/Notes/notes"
printf 'THRU database template placeholder\n' > "$root/THRU/thru.ntf"
: > "$root/THRU/thru.ico"
cat > "$reg/lotus/notes/values.xml" <<EOF
<values>
<value name="Path" type="string">$root/Notes</value>
<value name="Name" type="string">notes</value>
<value name="MultiUser" type="int">$multi</value>
</values>
EOF
cat > "$reg/thru/client/values.xml" <<EOF
<values>
<value name="InstallationPath" type="string">$root/THRU</value>
</values>
EOF
