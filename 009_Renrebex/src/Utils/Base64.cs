using System;
using System.Linq;
using System.Text;

namespace Renrebex.Utils
{
	/// <summary>
	/// A class converting strings and byte arrays to and from base64
	/// encoded strings.
	/// </summary>
	public class Base64
	{
		// Defines whether the + and / or the - and _ characters are used for index 62 and 63
		public enum Alphabet
		{
			Normal, // + and /
			Websafe // - and _ 
		};

		private static readonly char[] padding = { '=' };

		// This class cannot be instantiated.
		private Base64() {}

		#region Encoding

		/// <summary>
		/// Encodes the given source array with the web safe character set.
		/// </summary>
		public static string EncodeWebSafe(byte[] source, bool addPadding)
		{
			return Encode(source, 0, source.Length, Alphabet.Websafe, addPadding);
		}
		
		/// <summary>
		/// Encodes the given source array with the standard character set.
		/// </summary>
		public static string Encode(byte[] source, bool addPadding)
		{
			return Encode(source, 0, source.Length, Alphabet.Normal, addPadding);
		}
				
		/// <summary>
		/// Encodes the given section of the given array into a base64 string.
		/// </summary>
		/// <param name="source">The byte array that's encoded.</param>
		/// <param name="offset">The first index of the source array that's encoded.</param>
		/// <param name="length">The number of indices that are encoded.</param>
		/// <param name="alphabet">The character set used for the encoding.</param>
		/// <param name="addPadding">If set, base64 padding is added (if applicable).</param>
		/// <returns>The encoded base64 string.</returns>
		public static string Encode(byte[] source, int offset, int length, Alphabet alphabet, bool addPadding)
		{
			string result = System.Convert.ToBase64String(source, offset, length);

            // Only characters 62 and 63 differ between the two alphabets, so a character swap
            // after the standard encoding is enough.
            if (alphabet == Alphabet.Websafe) {
                result = result.Replace('+', '-').Replace('/', '_');
            }

            // The encoding is padded to a multiple of 4 characters. Trimming removes one or two
            // '=' when the length is not a multiple of 3, for example 1 byte gives "AQ==" and then
            // "AQ".
            if (!addPadding) {
                result = result.TrimEnd(padding);
            }

            return result;
		}

		#endregion

		#region Decoding

		/// <summary>
		/// Decodes the given base64 string, in either the normal or the web safe
		/// alphabet, and returns the resulting byte array.
		/// 
		/// Missing trailing padding is added before decoding.
		/// </summary>
		/// <param name="source">The source string consisting of base64 characters.</param>
		/// <returns>The decoded byte array.</returns>
		public static byte[] Decode(string source)
        {
            // Mapping '-' and '_' back to '+' and '/' lets one method read either alphabet.
            string normalized = source.Replace('_', '/').Replace('-', '+');

            // Unpadded input length mod 4 is 0, 2 or 3, and 2 or 3 needs "==" or "=". A remainder
            // of 1 can never come from whole bytes, so it is passed through and Convert throws
            // FormatException.
            switch (normalized.Length % 4)
            {
                case 0:
                    break;
                case 2:
                    normalized += "==";
                    break;
                case 3:
                    normalized += "=";
                    break;
            }

            return System.Convert.FromBase64String(normalized);
		}
		#endregion
	}
}
