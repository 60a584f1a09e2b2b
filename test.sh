set -e
dotnet build
cd bin/Debug/net48
gcc -shared -fPIC -o CrashSDK.dll ../../../stubs/CrashSDK.c
timeout 120 xvfb-run -a sh -c 'mono CrashSDKTestM.exe >out & while kill -0 $! 2>/dev/null; do sleep 2; xdotool key Return; done'
name=$(sed -n 's/^OnDump: //p' out)
test -s "$name"
echo 1 passed, 0 failed
