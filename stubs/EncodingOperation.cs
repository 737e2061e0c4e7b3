// Stand-in for the EncodingOperation library, which finds the encoding of a Japanese text file and
// reads it. That library can't be had here; this replacement hands the detection to the NuGet
// package UTF.Unknown, and tells short EUC-JP text from Shift-JIS by its bytes.
using System.IO;
using System.Text;
using UtfUnknown;

namespace EncodingOperation
{
	public enum EncodingJP
	{
		Unknown,
		ShiftJIS,
		ShiftJISWithBom,
		EucJP,
		Iso2022Jp,
		Unicode,
		UnicodeBigEndian,
		Utf7,
		Utf8,
		Utf8WithBom,
	}

	public static class TextFileEncoding
	{
		/// <summary>
		/// Returns the file's text. Unless useGivenEncoding is set, encoding is set to what the
		/// file is found to be; text whose encoding is not found (plain ASCII) is read as Shift-JIS.
		/// </summary>
		public static string LoadFromFile( string fileName, ref EncodingJP encoding, bool useGivenEncoding, out bool hasBom )
		{
			DetectionDetail detected = CharsetDetector.DetectFromFile( fileName ).Detected;
			hasBom = detected != null && detected.HasBOM;
			if ( !useGivenEncoding ) encoding = ToEncodingJP( detected == null ? null : detected.EncodingName, hasBom );
			if ( !useGivenEncoding && encoding == EncodingJP.Unknown && IsEucJP( File.ReadAllBytes( fileName ) ) ) encoding = EncodingJP.EucJP;
			return File.ReadAllText( fileName, ToEncoding( encoding ) );
		}

		/// <summary>
		/// For short text UTF.Unknown may name no charset, or one that is not Japanese. Such text is
		/// EUC-JP when its bytes above 0x7F all pair up as EUC-JP characters: Shift-JIS Japanese
		/// text is full of bytes from 0x80 to 0xA0, which EUC-JP has only as its 0x8E and 0x8F
		/// leads.
		/// </summary>
		private static bool IsEucJP( byte[] bytes )
		{
			bool found = false;
			for ( int i = 0; i < bytes.Length; ++i )
			{
				if ( bytes[i] < 0x80 ) continue;
				int length = bytes[i] == 0x8F ? 3 : 2;
				if ( bytes[i] < 0xA1 && bytes[i] != 0x8E && bytes[i] != 0x8F || i + length > bytes.Length ) return false;
				for ( int j = 1; j < length; ++j )
				{
					if ( bytes[i + j] < 0xA1 || bytes[i + j] == 0xFF ) return false;
				}
				i += length - 1;
				found = true;
			}
			return found;
		}

		private static EncodingJP ToEncodingJP( string name, bool hasBom )
		{
			switch ( name )
			{
			case "shift-jis":
				return EncodingJP.ShiftJIS;
			case "euc-jp":
				return EncodingJP.EucJP;
			case "iso-2022-jp":
				return EncodingJP.Iso2022Jp;
			case "utf-16le":
				return EncodingJP.Unicode;
			case "utf-16be":
				return EncodingJP.UnicodeBigEndian;
			case "utf-7":
				return EncodingJP.Utf7;
			case "utf-8":
				return hasBom ? EncodingJP.Utf8WithBom : EncodingJP.Utf8;
			default:
				return EncodingJP.Unknown;
			}
		}

		private static Encoding ToEncoding( EncodingJP encoding )
		{
			switch ( encoding )
			{
			case EncodingJP.EucJP:
				return Encoding.GetEncoding( "euc-jp" );
			case EncodingJP.Iso2022Jp:
				return Encoding.GetEncoding( "iso-2022-jp" );
			case EncodingJP.Unicode:
				return Encoding.Unicode;
			case EncodingJP.UnicodeBigEndian:
				return Encoding.BigEndianUnicode;
			case EncodingJP.Utf7:
				return Encoding.UTF7;
			case EncodingJP.Utf8:
			case EncodingJP.Utf8WithBom:
				return Encoding.UTF8;
			default:
				return Encoding.GetEncoding( "shift-jis" );
			}
		}
	}
}
