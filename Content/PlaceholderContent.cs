// Build task (compiled by RoslynCodeTaskFactory from BloodHockey.csproj) that writes the content
// Game1.LoadContent loads, except the fonts, which Content.mgcb builds. The art and sound are not
// part of the repository, so assets.txt lists placeholders: blank textures, mostly PNG files
// (ContentManager loads X.png when X.xnb is missing), silent sound effects, and lightingEffect, a
// compiled MGFX effect with a GLSL pixel shader.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Microsoft.Build.Utilities;

public class PlaceholderContent : Task
{
    public string ListFile { get; set; }
    public string OutputDir { get; set; }

    public override bool Execute()
    {
        foreach (string line in File.ReadAllLines(ListFile))
        {
            // "name" is a sound; "name width height [clear|corner] [xnb]" is a texture, opaque white
            // unless clear (or corner, below), written as PNG unless xnb.
            string[] f = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (f.Length == 0 || f[0].StartsWith("#"))
                continue;
            string path = Path.Combine(OutputDir, f[0]);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (f.Length == 1)
            {
                File.WriteAllBytes(path + ".xnb", Xnb("SoundEffectReader", SilentSound()));
                continue;
            }
            int width = int.Parse(f[1]);
            int height = int.Parse(f[2]);
            byte value = Array.IndexOf(f, "clear") > 0 ? (byte)0 : (byte)255;
            if (Array.IndexOf(f, "xnb") > 0)
                File.WriteAllBytes(path + ".xnb", Xnb("Texture2DReader", Texture(width, height, value)));
            else
                File.WriteAllBytes(path + ".png", Png(width, height, value, Array.IndexOf(f, "corner") > 0));
        }
        Directory.CreateDirectory(Path.Combine(OutputDir, "Effects"));
        File.WriteAllBytes(Path.Combine(OutputDir, "Effects", "lightingEffect.xnb"), Xnb("EffectReader", LightingEffect()));
        return true;
    }

    // XNB file for DesktopGL, uncompressed, holding one object read by the named MonoGame reader.
    static byte[] Xnb(string reader, byte[] payload)
    {
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        w.Write(Encoding.ASCII.GetBytes("XNBd"));   // "XNB", platform d (DesktopGL)
        w.Write((byte)5);                           // format version
        w.Write((byte)0);                           // flags: Reach, not compressed
        w.Write(0);                                 // file size, filled in below
        w.Write((byte)1);                           // one type reader, version 0
        w.Write("Microsoft.Xna.Framework.Content." + reader);
        w.Write(0);
        w.Write((byte)0);                           // no shared resources
        w.Write((byte)1);                           // the object, read by reader 1
        w.Write(payload);
        w.Flush();
        byte[] bytes = m.ToArray();
        BitConverter.GetBytes(bytes.Length).CopyTo(bytes, 6);
        return bytes;
    }

    // 0.1 s of silence: 16-bit mono PCM at 22050 Hz.
    static byte[] SilentSound()
    {
        const int frames = 2205;
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        w.Write(18);                // WAVEFORMATEX: PCM, 1 channel, rate, bytes/s, block, bits, extra
        w.Write((short)1);
        w.Write((short)1);
        w.Write(22050);
        w.Write(22050 * 2);
        w.Write((short)2);
        w.Write((short)16);
        w.Write((short)0);
        w.Write(frames * 2);        // the samples
        w.Write(new byte[frames * 2]);
        w.Write(0);                 // loop start and length, duration in ms
        w.Write(frames);
        w.Write(100);
        w.Flush();
        return m.ToArray();
    }

    // Colour-format texture with one level; every byte of its RGBA pixels is value.
    static byte[] Texture(int width, int height, byte value)
    {
        byte[] pixels = new byte[width * height * 4];
        for (int i = 0; i < pixels.Length; i++)
            pixels[i] = value;
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        w.Write(0);                 // SurfaceFormat.Color
        w.Write(width);
        w.Write(height);
        w.Write(1);
        w.Write(pixels.Length);
        w.Write(pixels);
        w.Flush();
        return m.ToArray();
    }

    // RGBA PNG of one colour: every channel is value (255 opaque white, 0 transparent). A corner
    // is clear inside the quarter circle round its bottom right corner (radius one pixel short of
    // the width): the rounded boards of a rink's top left corner, full width along both edges.
    static byte[] Png(int width, int height, byte value, bool corner)
    {
        // Rows of RGBA bytes, each after a filter byte 0, compressed as a zlib stream (header,
        // deflate data, Adler-32 of the rows).
        int stride = width * 4 + 1;
        byte[] raw = new byte[stride * height];
        for (int i = 0; i < raw.Length; i++)
        {
            float x = (i % stride - 1) / 4 + 0.5f - width, y = i / stride + 0.5f - height;
            raw[i] = i % stride == 0 || (corner && x * x + y * y < (width - 1) * (width - 1)) ? (byte)0 : value;
        }
        uint a = 1, b = 0;
        foreach (byte x in raw)
        {
            a = (a + x) % 65521;
            b = (b + a) % 65521;
        }
        MemoryStream z = new MemoryStream();
        z.WriteByte(0x78);
        z.WriteByte(0x9C);
        using (DeflateStream d = new DeflateStream(z, CompressionLevel.Optimal, true))
            d.Write(raw, 0, raw.Length);
        WriteBigEndian(z, (b << 16) | a);

        MemoryStream png = new MemoryStream();
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
        MemoryStream header = new MemoryStream();
        WriteBigEndian(header, (uint)width);
        WriteBigEndian(header, (uint)height);
        header.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);  // 8-bit RGBA, no interlace
        Chunk(png, "IHDR", header.ToArray());
        Chunk(png, "IDAT", z.ToArray());
        Chunk(png, "IEND", new byte[0]);
        return png.ToArray();
    }

    // PNG chunk: length, type, data, CRC-32 of type and data.
    static void Chunk(Stream s, string type, byte[] data)
    {
        byte[] typeAndData = new byte[4 + data.Length];
        Encoding.ASCII.GetBytes(type).CopyTo(typeAndData, 0);
        data.CopyTo(typeAndData, 4);
        uint crc = 0xFFFFFFFF;
        foreach (byte x in typeAndData)
        {
            crc ^= x;
            for (int k = 0; k < 8; k++)
                crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
        }
        WriteBigEndian(s, (uint)data.Length);
        s.Write(typeAndData, 0, typeAndData.Length);
        WriteBigEndian(s, ~crc);
    }

    static void WriteBigEndian(Stream s, uint v)
    {
        s.Write(new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4);
    }

    // MGFX version 10 for OpenGL, as mgfxc would compile the usual XNA lighting shader
    //   sampler s0; texture lightMask; sampler lightSampler = sampler_state { Texture = <lightMask>; };
    //   float4 main(float2 uv : TEXCOORD0) : COLOR0 { return tex2D(s0, uv) * tex2D(lightSampler, uv); }
    // One pixel shader, no vertex shader (the pass keeps SpriteBatch's), parameters s0 and lightMask.
    static byte[] LightingEffect()
    {
        const string glsl =
            "#ifdef GL_ES\nprecision mediump float;\nprecision mediump int;\n#endif\n" +
            "uniform sampler2D ps_s0;\nuniform sampler2D ps_s1;\nvarying vec4 vTexCoord0;\n" +
            "void main()\n{\n\tgl_FragColor = texture2D(ps_s0, vTexCoord0.xy) * texture2D(ps_s1, vTexCoord0.xy);\n}\n";
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        w.Write(Encoding.ASCII.GetBytes("MGFX"));
        w.Write((byte)10);          // version
        w.Write((byte)0);           // OpenGL
        w.Write(0x4C474854);        // effect cache key, unique to this effect
        w.Write(0);                 // no constant buffers
        w.Write(1);                 // one shader, a pixel shader
        w.Write(false);
        w.Write(glsl.Length);
        w.Write(Encoding.ASCII.GetBytes(glsl));
        w.Write((byte)2);
        for (int i = 0; i < 2; i++)
        {
            // 2D sampler ps_s<i> on texture and sampler slot i, fed by parameter i, no sampler state.
            w.Write((byte)0);
            w.Write((byte)i);
            w.Write((byte)i);
            w.Write(false);
            w.Write("ps_s" + i);
            w.Write((byte)i);
        }
        w.Write((byte)0);           // no constant buffers, no vertex attributes
        w.Write((byte)0);
        w.Write(2);
        foreach (string name in new string[] { "s0", "lightMask" })
        {
            // Object class, Texture2D type, no semantic, annotations, elements or members.
            w.Write((byte)3);
            w.Write((byte)7);
            w.Write(name);
            w.Write("");
            w.Write(0);
            w.Write((byte)0);
            w.Write((byte)0);
            w.Write(0);
            w.Write(0);
        }
        // Technique1 with one pass, Pass1: vertex shader -1 (keep the current one), pixel shader 0,
        // no annotations and no blend, depth or rasterizer state.
        w.Write(1);
        w.Write("Technique1");
        w.Write(0);
        w.Write(1);
        w.Write("Pass1");
        w.Write(0);
        w.Write(-1);
        w.Write(0);
        w.Write(false);
        w.Write(false);
        w.Write(false);
        w.Write(Encoding.ASCII.GetBytes("MGFX"));
        w.Flush();
        byte[] mgfx = m.ToArray();
        byte[] payload = new byte[4 + mgfx.Length];
        BitConverter.GetBytes(mgfx.Length).CopyTo(payload, 0);
        mgfx.CopyTo(payload, 4);
        return payload;
    }
}
