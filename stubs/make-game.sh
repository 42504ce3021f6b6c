#!/bin/sh
# Stand-in for the game's root folder (the game is not rebuilt): lays out at $1 the files of the
# sizes the front-end patches and checks, with the stand-in game executable, one module "Sample",
# and copies the built front-end ($2, by default the Release build) into it.
set -e
g=$1; here=$(dirname "$0"); bin=${2:-$here/../bin/Release/net48}
mkdir -p "$g"/modules/toee "$g"/modules/Sample/maps "$g"/data.Sample/sound/music "$g"/data.Sample/movies "$g"/data.Sample/scr \
	"$g"/data/sound/music "$g"/data/movies "$g"/data/scr/co8Util "$g"/data/art/interface/portraits
mcs -nologo -out:"$g/toee.exe" "$here/toee.cs"
ln -s toee.exe "$g/ToEE.exe"
truncate -s 1368017 "$g/temple.dll"
truncate -s 290490196 "$g/modules/ToEE.dat"
printf 'Sample module\nFor testing.\n' > "$g/modules/Sample/description.txt"
echo map > "$g/modules/Sample/maps/map.sec"
head -c 1368017 /dev/zero | tr '\0' '\377' > "$g/modules/Sample/temple.dll"
echo music > "$g/data.Sample/sound/music/sample.mp3"
echo movie > "$g/data.Sample/movies/sample.bik"
echo pyc > "$g/data.Sample/scr/sample.pyc"
echo music > "$g/data/sound/music/theme.mp3"
for m in TroikaLogo WotCLogo Legal introcinematic AtariLogo; do echo movie > "$g/data/movies/$m.bik"; done
echo pyc > "$g/data/scr/a.pyc"
echo pyc > "$g/data/scr/co8Util/b.pyc"
p="$g/data/art/interface/portraits"
echo packA > "$p/packA.ppf"; echo packB > "$p/packB.ppf"; echo original > "$p/portraits.mes"
printf 'fullscreen=1\nautosave_between_maps=1\nsound=1\n' > "$g/toee.cfg"
cp "$bin"/*.exe "$bin"/*.dll "$bin"/*.config "$g"/
