#!/usr/bin/env bash
# Builds every part, the stand-ins and the examples, then runs all tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
# The serial-port shim lets Mono open the stand-in devices' pseudo-terminals as serial ports.
gcc -shared -fPIC -O2 -o stubs/serialshim/libserialshim.so stubs/serialshim/serialshim.c -ldl
# The CryptoAPI stand-in (ViPNet CSP) is found by Mono under advapi32/Advapi32/crypt32 through LD_LIBRARY_PATH.
gcc -shared -fPIC -O2 -o stubs/CryptoApi/libadvapi32.so stubs/CryptoApi/cryptoapi.c -lcrypto
ln -sf libadvapi32.so stubs/CryptoApi/libAdvapi32.so && ln -sf libadvapi32.so stubs/CryptoApi/libcrypt32.so
dotnet build Project.sln -nologo -v q
# libcrypto is preloaded too: OpenCvSharp's native library (RenreNia) exports a static OpenSSL of its own, and once it
# is loaded, a libcrypto loaded after it would bind its internal calls to that copy (the OpenSSL stand-in's tests
# share the test process with RenreNia's).
xvfb-run -a env LD_LIBRARY_PATH="$PWD/stubs/CryptoApi" LD_PRELOAD="$PWD/stubs/serialshim/libserialshim.so libcrypto.so.3" dotnet test Project.sln --no-build -nologo
