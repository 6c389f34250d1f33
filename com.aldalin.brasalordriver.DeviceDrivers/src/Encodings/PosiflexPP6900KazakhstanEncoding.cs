using System;
using System.Collections.Generic;
using System.Text;

namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Encodings
{
    /// <summary>
    /// The printer's Kazakh code page: the Kazakh standard single-byte page KZ-1048 (STRK1048-2002),
    /// that is Windows-1251 with the Kazakh letters in place of some Serbian, Macedonian, Ukrainian
    /// and Belarusian ones. Bytes below 0x80 are ASCII; a character the page lacks is written as '?',
    /// and the unused byte 0x98 reads as U+FFFD.
    /// </summary>
    public class PosiflexPP6900KazakhstanEncoding : Encoding
    {
        private const string UpperHalf =
            "\u0402\u0403\u201A\u0453\u201E\u2026\u2020\u2021\u20AC\u2030\u0409\u2039\u040A\u049A\u04BA\u040F" + // 80
            "\u0452\u2018\u2019\u201C\u201D\u2022\u2013\u2014\uFFFD\u2122\u0459\u203A\u045A\u049B\u04BB\u045F" + // 90
            "\u00A0\u04B0\u04B1\u04D8\u00A4\u04E8\u00A6\u00A7\u0401\u00A9\u0492\u00AB\u00AC\u00AD\u00AE\u04AE" + // A0
            "\u00B0\u00B1\u0406\u0456\u04E9\u00B5\u00B6\u00B7\u0451\u2116\u0493\u00BB\u04D9\u04A2\u04A3\u04AF" + // B0
            "АБВГДЕЖЗИЙКЛМНОП" + // C0
            "РСТУФХЦЧШЩЪЫЬЭЮЯ" + // D0
            "абвгдежзийклмноп" + // E0
            "рстуфхцчшщъыьэюя"; // F0

        private static readonly Dictionary<char, byte> ByteOf = CreateByteMap();

        private static Dictionary<char, byte> CreateByteMap()
        {
            var map = new Dictionary<char, byte>();
            for (var i = 0; i < UpperHalf.Length; i++)
                if (UpperHalf[i] != '\uFFFD') map[UpperHalf[i]] = (byte)(0x80 + i);
            return map;
        }

        public override string EncodingName => "Kazakh (KZ-1048)";

        public override int GetByteCount(char[] chars, int index, int count)
        {
            return count;
        }

        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            for (var i = 0; i < charCount; i++)
            {
                var c = chars[charIndex + i];
                bytes[byteIndex + i] = c < 0x80 ? (byte)c : ByteOf.TryGetValue(c, out var b) ? b : (byte)'?';
            }
            return charCount;
        }

        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            return count;
        }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            for (var i = 0; i < byteCount; i++)
            {
                var b = bytes[byteIndex + i];
                chars[charIndex + i] = b < 0x80 ? (char)b : UpperHalf[b - 0x80];
            }
            return byteCount;
        }

        public override int GetMaxByteCount(int charCount)
        {
            return charCount;
        }

        public override int GetMaxCharCount(int byteCount)
        {
            return byteCount;
        }
    }
}
