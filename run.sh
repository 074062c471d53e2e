#!/usr/bin/env bash
# Builds everything, starts the shortening services' stand-in (stubs/ServiceStandIn) on 127.0.0.1
# and points http_proxy at it, then:
#   ./run.sh test           runs all tests
#   ./run.sh start [ARGS]   starts ShortenMobile.exe under Mono with ARGS (such as -hidden)
# Both need an X display; where there is none, run them under xvfb-run -a.
set -eu
cd "$(dirname "$0")"
mode=${1:-start}
shift || true
port=${STANDIN_PORT:-8631}

dotnet build ShortenMobile.slnx -nologo -v q
mono stubs/ServiceStandIn/bin/Debug/net48/ServiceStandIn.exe "$port" &
standin=$!
trap 'kill $standin' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; do sleep 0.2; done
export http_proxy=http://127.0.0.1:$port

if [ "$mode" = test ]; then
    MONO_REGISTRY_PATH=$(mktemp -d) mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
        tests/bin/Debug/net48/ShortenMobile.Tests.dll -noshadow
else
    mono ShortenMobile/bin/Debug/net48/ShortenMobile.exe "$@"
fi
