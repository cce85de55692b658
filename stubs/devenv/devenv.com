#!/bin/sh
# Stand-in for Visual Studio's devenv.com: Visual Studio is not rebuilt here. It only records that
# it ran, with which arguments and in which folder, in setup.log beside itself.
echo "devenv.com $* in $(pwd)" >> "$(dirname "$0")/setup.log"
echo "devenv.com $*"
