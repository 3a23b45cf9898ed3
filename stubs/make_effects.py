#!/usr/bin/env python3
"""Stand-ins for the game's shader effects Effects/Lighten, Effects/Darken and Effects/GrayScale.

MonoGame's shader compiler (mgfxc) cannot run on Linux here (it needs Windows' D3DCompiler), so
instead of compiling the .fx shaders this script writes the three compiled-effect files by hand:
each .xnb holds one MGFX effect with the float parameters the game reads through
Effect.Parameters["..."] and one technique with one pass that has no shaders (indices -1).
Content.Load<Effect> loads them, SetValue on the parameters works, and passed to SpriteBatch.Begin
such an effect draws the texture unchanged (SpriteBatch's own shader stays bound). So the picture
is not lightened, darkened, grayed or distorted.

The build runs it (SirBobsAdventure.csproj, target WriteEffectStandIns):
    python3 stubs/make_effects.py OUTPUT_DIR      -> OUTPUT_DIR/Lighten.xnb, Darken.xnb, GrayScale.xnb
Why it is needed is told in the README's Content section.
"""
import os
import struct
import sys

# Effect name -> (parameter name, initial value) for every parameter the code reads
# (src/PlatformerGame.SaveLoadUpdate.cs); the initial values are the fields' starting values (src/PlatformerGame.cs).
EFFECTS = {
    "Lighten": [],
    "Darken": [("LightHeightFX", 0.0), ("LightWidthFX", 0.0)],
    "GrayScale": [
        ("DistortFX", 0.0),
        ("PosXAdjustFX", 0.0),
        ("PosYAdjustFX", 0.0),
        ("GrayFactorFX", 0.0),
        ("LowFactorFX", 1.0),
        ("HighFactorFX", 1.0),
    ],
}


def seven_bit(n):
    """A .NET BinaryWriter 7-bit encoded integer."""
    out = bytearray()
    while True:
        b = n & 0x7F
        n >>= 7
        if n:
            out.append(b | 0x80)
        else:
            out.append(b)
            return bytes(out)


def string(s):
    """A .NET BinaryWriter string: 7-bit encoded byte length, then UTF-8."""
    data = s.encode("utf-8")
    return seven_bit(len(data)) + data


def i32(n):
    return struct.pack("<i", n)


def mgfx(key, params):
    """The MGFX effect: parameters, one technique with one pass and no shaders."""
    out = bytearray(b"MGFX")
    out += bytes([10, 0])          # version 10, profile 0 (OpenGL)
    out += i32(key)                # effect key, unique per file
    out += i32(0)                  # constant buffers
    out += i32(0)                  # shaders
    out += i32(len(params))
    for name, value in params:
        out += bytes([0, 3])       # class Scalar, type Single
        out += string(name)
        out += string("")          # semantic
        out += i32(0)              # annotations
        out += bytes([1, 1])       # rows, columns
        out += i32(0)              # elements
        out += i32(0)              # struct members
        out += struct.pack("<f", value)
    out += i32(1)                  # techniques
    out += string("StandIn")
    out += i32(0)                  # annotations
    out += i32(1)                  # passes
    out += string("P0")
    out += i32(0)                  # annotations
    out += i32(-1)                 # vertex shader index: none
    out += i32(-1)                 # pixel shader index: none
    out += bytes([0, 0, 0])        # no blend, depth-stencil or rasterizer state
    out += b"MGFX"
    return bytes(out)


def xnb(payload):
    """An uncompressed XNB for DesktopGL holding one object read by EffectReader."""
    body = bytearray()
    body += seven_bit(1)           # type readers
    body += string("Microsoft.Xna.Framework.Content.EffectReader, MonoGame.Framework")
    body += i32(0)                 # reader version
    body += seven_bit(0)           # shared resources
    body += seven_bit(1)           # the object's reader: index 0 + 1
    body += i32(len(payload))
    body += payload
    header = b"XNBd" + bytes([5, 0])   # platform DesktopGL, version 5, no flags
    return header + i32(len(header) + 4 + len(body)) + bytes(body)


def main(argv):
    if len(argv) != 2:
        sys.stderr.write("usage: make_effects.py OUTPUT_DIR\n")
        return 2
    outdir = argv[1]
    os.makedirs(outdir, exist_ok=True)
    for key, (name, params) in enumerate(sorted(EFFECTS.items()), start=0x5B0B0001):
        data = xnb(mgfx(key, params))
        path = os.path.join(outdir, name + ".xnb")
        # Rewrite only when the bytes differ, so an up-to-date file keeps its time stamp.
        if not os.path.exists(path) or open(path, "rb").read() != data:
            with open(path, "wb") as f:
                f.write(data)
    return 0


if __name__ == "__main__":
    sys.exit(main(sys.argv))
