using System;
using System.Security.Cryptography;
using System.Text;

namespace GALMEZA.Library
{
  /// <summary>
  /// Miscellaneous helper functions.
  /// </summary>
  public class MyOther
  {
    #region Fields

    /// <summary>
    /// 'Password' character 
    /// </summary>
    public const char PasswordChar = '\u25CF'; // 'Black circle'


    #endregion Fields



    #region Constructors
    private MyOther()
    {
    }


    #endregion


    #region Helper Funcs


    /// <summary>
    /// The index first bool(true) cooresponds to the first argument (defaultWho = 0)
    /// </summary>
    /// <param name="defaultWho">If all bools are false.</param>
    /// <param name="args">Arguments of condition.</param>
    /// <returns>The index first true bool</returns>
    public static int WhoIsTrue(int defaultWho, params bool[] args)
    {
      // Returns the index of the first true argument; with no arguments or all false, defaultWho
      // is returned. Example: WhoIsTrue(-1, false, true, true) gives 1.
      for (int i = 0; i < args.Length; i++) {
        if (args[i])
          return i;
      }
      return defaultWho;
    }


    /// <summary>
    /// Reduce length of a file name - the middle of the text is reduced
    /// </summary>
    /// <param name="fileName">Original file name</param>
    /// <param name="maxLength">Maximal length of file name</param>
    /// <returns>The fileName with reduced string.</returns>
    public static string ReduceLengthOfFileName(string fileName, int maxLength)
    {
      // A maxLength of 0 or less turns the shortening off, and the name is returned unchanged.
      if (fileName.Length <= maxLength || maxLength < 1)
        return fileName;


      string[] part = fileName.Split('\\');
      // The last part after the final backslash is the file name. It is always kept, whole or
      // shortened from the left.
      string retVal = part[part.GetUpperBound(0)];

      if (retVal.Length > maxLength) {
        // Keeps the last maxLength-1 characters after an ellipsis. Example: "abcdefgh" with
        // maxLength 4 gives "…fgh".
        retVal = "…" + retVal.Substring(retVal.Length - maxLength + 1, maxLength - 1);

      } else {

        // Replaces folder names with "…" from the one next to the file name toward the root, but
        // never the first part (the drive). The length is checked after each join, before the next
        // replacement.
        for (int i = part.Length - 2; i > 0; i--) {
          // This join runs before part[i] is replaced, so the last replacement made in the loop is
          // never measured here; the fallback loop below then handles it.
          retVal = string.Join("\\", part);
          if (retVal.Length <= maxLength) {
            break;
          }
          part[i] = "…";
        }

        if (retVal.Length > maxLength) {
          // If it is still too long, whole trailing folders are dropped, down to just the file
          // name when i reaches 0.
          for (int i = part.Length - 2; i >= 0; i--) {
            retVal = (i > 0 ? string.Join("\\", part, 0, i) + "\\" : string.Empty) + part[part.GetUpperBound(0)];
            if (retVal.Length <= maxLength) {
              break;
            }
          }
        }
      }
      return retVal;
    }





    /// <summary>
    /// Remove extension from path
    /// </summary>
    /// <param name="path">File path</param>
    /// <returns>Path without extention</returns>
    public static string RemoveExt(string path)
    {
      // GetExtension returns an empty string when there is no extension, so the Substring below
      // then keeps the whole path.
      string ext = System.IO.Path.GetExtension(path);
      if (ext.Length < 0)
        return path;
      return path.Substring(0, path.Length - ext.Length);
    }


    /// <summary>
    /// Return path with backslash at end of path as config file can be used.
    /// </summary>
    /// <param name="path">Original path</param>
    /// <returns>Path with backslash</returns>
    public static string AddBackslash(string path)
    {
      if (path.EndsWith("\\"))
        return path;
      return path + "\\";
    }


    /// <summary>
    /// Returns messages of generic exception and inner exception.
    /// </summary>
    /// <param name="ex">Exception.</param>
    /// <returns>The exception messages.</returns>
    public static string ExceptionMessages(Exception ex)
    {
      // A null exception gives an empty string and not "- ".
      if (ex == null)
        return string.Empty;

      string ret = "- " + ex.Message;
      // Each inner exception is added on its own line prefixed with "- ", from outermost to
      // innermost.
      while (ex.InnerException != null) {
        ret += "\n- " + ex.InnerException.Message;
        ex = ex.InnerException;
      }
      return ret;
    }
    #endregion



    #region Confirmation
    /// <summary>
    /// Returns a value that represents a type of confirmation code
    /// </summary>
    public enum ConfirmCodeTypeEnum
    {
      /// <summary>
      /// [ASDFG]
      /// </summary>
      EasyAlpha,
      /// <summary>
      /// [123]
      /// </summary>
      EasyNumeric,
      /// <summary>
      /// [AX123]
      /// </summary>
      EasyAlphanumeric,
      /// <summary>
      /// [ABCDEFGHIJKLMNOPQRSTUVWXYZ]
      /// </summary>
      Alpha,
      /// <summary>
      /// [0123456789]
      /// </summary>
      Numeric,
      /// <summary>
      /// [0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ]
      /// </summary>
      Alphanumeric,

    }


    /// <summary>
    /// Simple, easy confirmation code - five characters [AX123]
    /// </summary>
    /// <returns>The confirmation code</returns>
    public static string GetConfirmCodeSimple()
    {
      // Five characters drawn from the small "AX123" set, which gives 5^5 = 3125 possible codes.
      return GetConfirmCode(5, ConfirmCodeTypeEnum.EasyAlphanumeric);
    }


    /// <summary>
    /// Generate Confirmation Code.
    /// </summary>
    /// <param name="length">Length of confirmation code.</param>
    /// <param name="confirmCodeType">Type of confirmation code.</param>
    /// <returns>The confirmation code</returns>
    public static string GetConfirmCode(int length, ConfirmCodeTypeEnum confirmCodeType)
    {
      string sourceCodeString;
      switch (confirmCodeType) {
        case ConfirmCodeTypeEnum.EasyAlpha:
          sourceCodeString = "ASDFG";
          break;
        case ConfirmCodeTypeEnum.EasyNumeric:
          sourceCodeString = "123";
          break;
        case ConfirmCodeTypeEnum.EasyAlphanumeric:
          sourceCodeString = "AX123";
          break;
        case ConfirmCodeTypeEnum.Alpha:
          sourceCodeString = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
          break;
        case ConfirmCodeTypeEnum.Numeric:
          sourceCodeString = "0123456789";
          break;
        default:
        // An enum value outside the defined set also falls back to the full alphanumeric set.
        case ConfirmCodeTypeEnum.Alphanumeric:
          sourceCodeString = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
          break;
      }

      return GetConfirmCode(length, sourceCodeString);
    }

    /// <summary>
    /// Generate Confirmation Code.
    /// </summary>
    /// <param name="length">Length of confirmation code.</param>
    /// <param name="sourceCodeString">
    /// String one character, from which is generated confirmation code.
    /// </param>
    /// <returns>The confirmation code.</returns>
    public static string GetConfirmCode(int length, string sourceCodeString)
    {
      // An empty source string makes max + 1 zero, and the modulo below throws
      // DivideByZeroException once length is above 0.
      int max = sourceCodeString.Length - 1;

      string retVal = string.Empty;

      // RNGCryptoServiceProvider gives cryptographic randomness. Each character uses a new 4-byte
      // unsigned value.
      using (RNGCryptoServiceProvider rand = new RNGCryptoServiceProvider()) {
        byte[] randomBytes = new byte[4];
        for (int i = 0; i < length; i++) {
          rand.GetBytes(randomBytes);
          // Taking the modulo of a 32-bit value adds a very small bias toward the lower indexes
          // when the set size does not divide 2^32. Example: 36 characters gives indexes 0 to 35.
          retVal += sourceCodeString[(int)(BitConverter.ToUInt32(randomBytes, 0) % (uint)(max + 1))];
        }
      }
      return retVal;
    }


    #endregion
  }
}


namespace System.Text
{
  /// <summary>
  /// ASCIIEncoding class helps to convert accentuated character set to ASCII(NoCZ) Encoding.
  /// </summary>
  public class ASCIIEncodingNoCZ : ASCIIEncoding
  {
    #region Fields

    /// <summary>
    /// One shared encoder is used by the GetBytes overrides, so concurrent calls on the same
    /// instance share its state.
    /// </summary>
    private ASCIIEncoderNoCZ m_Encoder = new ASCIIEncoderNoCZ();

    #endregion


    #region Methods


    /// <summary>
    /// Returns a new instance of the encoding.
    /// </summary>
    /// <example> 
    /// File.AppendAllText(path, "This is some text", ASCIIEncodingNoCZ.ASCIINoCZ);
    /// </example>
    /// <remarks>
    /// File.AppendAllText(path, "Accentuated characters: Žluťoučký kůň", ASCIIEncodingNoCZ.ASCIINoCZ);
    /// =
    /// Accentuated characters: Zlutoucky kun
    /// </remarks>
    public static ASCIIEncodingNoCZ ASCIINoCZ
    {
      get {
        // Each access creates a new instance, so instances are never shared between callers.
        return new ASCIIEncodingNoCZ();
      }
    }


    /// <summary>
    /// Convert accentuated character set to ASCII encoding (with out diacretic marks)
    /// </summary>
    /// <param name="text">A character string with possible accentuated characters</param>
    /// <returns>A character string without diacretic marks</returns>
    public string GetString(string text)
    {
      Encoder encoder = new ASCIIEncoderNoCZ();
      // One byte per character matches plain ASCII, where every character becomes exactly one
      // byte.
      byte[] buffer = new byte[text.Length];
      // The encoder maps the letters in a copy of its own, so the caller's string is not
      // changed.
      encoder.GetBytes(text.ToCharArray(), 0, buffer.Length, buffer, 0, true);
      // Characters that are not in the table and not ASCII come out as ASCII's replacement
      // character '?'.
      return ASCII.GetString(buffer);
    }


    #endregion


    #region Override Members

    /// <summary>
    /// Returns a string that represents current object.
    /// </summary>
    public override string EncodingName
    {
      get {
        return base.EncodingName + " without Czech and Slovac diacritic marks";
      }
    }

    /// <summary>
    /// Gets the canonical name of the current encoding.
    /// </summary>
    public override string BodyName
    {
      get {
        return base.BodyName + "-nocz";
      }
    }

    /// <summary>
    /// Gets the code page identifier of the current Encoding.
    /// </summary>
    public override int CodePage
    {
      get {
        // 0 means there is no real code page for this encoding.
        return 0;
      }
    }

    /// <summary>
    /// Encodes a set of characters into a sequence of bytes.
    /// </summary>
    public override int GetBytes(string s, int charIndex, int charCount, byte[] bytes, int byteIndex)
    {
      // ToCharArray makes a copy of the string's characters for the encoder.
      return GetBytes(s.ToCharArray(), charIndex, charCount, bytes, byteIndex);
    }

    /// <summary>
    /// Encodes all characters in the specified array into the specified byte array.
    /// </summary>
    public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
    {
      // The caller's char array is not changed: the encoder replaces accented letters in a copy.
      return m_Encoder.GetBytes(chars, charIndex, charCount, bytes, byteIndex, true);
    }

    /// <summary>
    /// Obtains an encoder that converts accentuated character set to ASCII
    /// </summary>
    public override Encoder GetEncoder()
    {
      return new ASCIIEncoderNoCZ();
    }


    #endregion
  }



  /// <summary>
  /// Encode a particular sequence of Unicode characters into a sequence of bytes.
  /// Reducing the character setindependent accents - Akrofobie => Akrofobie 
  /// </summary>
  public class ASCIIEncoderNoCZ : Encoder
  {
    #region Fields

    /// <summary>
    /// Čeština má 24 písmen (33 s ch)
    /// A Á B (C, Č) D Ď E É Ě F G H (Ch) I Í J K L M N Ň O Ó P Q R Ř S Š T Ť U Ú Ů V W X Y Ý Z Ž
    /// Slovenština má 27 písmen
    /// A Á Ä B C Č D E É-F Ď G H (Ch) I Í J K L Ľ Ĺ M N Ň O Ô P Q R Ŕ S Š T Ť U Ú V W X Y (Ý) Z Ž
    /// </summary>
    /// <remarks>
    /// C-05 Č-06 D-07 Ď-08 E-09 É-10 F-15 Ě-16 G-17 H-20 CH-21(XYZ)
    /// I-28 Í-29 J-30 K-31 L-32 M-34 N-35 Ň-36 O-37 Ó-38 P-39 Q-41 R-42 Ř-43 S-44 Š-45 T-46 Ť-47 U-48 Ú-49 Ů-60 V-61 W-62 X-63 Y-64 Ý-65 Z-66 Ž-67
    /// Á-95 Ä-96 Ô-97 Ľ-98 Ĺ-99 Ŕ-110
    /// </remarks>
    private System.Collections.Hashtable m_Translator;

    /// <summary>
    /// Holds state information about how to convert a block of
    /// Unicode characters into a block of ASCII.
    /// </summary>
    private Encoder m_Encoder = Encoding.ASCII.GetEncoder();


    #endregion



    #region Constructor


    /// <summary>
    /// Create a encoder
    /// </summary>
    public ASCIIEncoderNoCZ()
    {
      // The two table strings must have the same length and line up character by character; the
      // constructor relies on that order.
      int length = "áäčďéěíĺľňóôŕřšťúůýžöÁÄČĎÉĚÍĹĽŇÓÔŔŘŠŤÚŮÝŽÖ".Length;
      this.m_Translator = new Collections.Hashtable(length);

      for (int i = 0; i < length; i++) {
        // Hashtable.Add throws on a duplicate key, so each accented letter may appear only once in
        // the source string.
        m_Translator.Add("áäčďéěíĺľňóôŕřšťúůýžöÁÄČĎÉĚÍĹĽŇÓÔŔŘŠŤÚŮÝŽÖ"[i], "aacdeeillnoorrstuuyzoAACDEEILLNOORRSTUUYZO"[i]);
      }
    }


    #endregion



    #region Methods

    /// <summary>Calculates the actual number of bytes that results from encoding the characters in a character array buffer and also stores any leftover characters at the end of the array to use in a subsequent encoding operation.</summary>
    /// <returns>The number of bytes required to encode the characters in <paramref name="chars"></paramref> beginning with the element indexed by <paramref name="index"></paramref> and counting <paramref name="count"></paramref> elements. If <paramref name="flush"></paramref> is true, this method calculates all <paramref name="chars"></paramref> return a value, otherwise no characters are left over.</returns>
    /// <param name="chars">The array of characters to encode.</param>
    /// <param name="index">The index to the first element to encode.</param>
    /// <param name="count">The number of characters to decode.</param>
    /// <param name="flush">true to simulate clearing the internal state of the <see cref="T:System.Text.Encoder"></see>; otherwise, false.</param>
    /// <exception cref="T:System.ArgumentOutOfRangeException">count or if index is less than zero.-or-index and count do not denote a valid range in chars.</exception>
    /// <exception cref="T:System.ArgumentNullException">chars is null.</exception>
    /// <exception cref="T:System.Text.EncoderFallbackException">A fallback occurred.</exception>
    public override Int32 GetByteCount(Char[] chars, Int32 index, Int32 count, Boolean flush)
    {
      // The count comes from plain ASCII, which is one byte per character, so it matches the
      // mapped output.
      return m_Encoder.GetByteCount(chars, index, count, flush);
    }


    /// <summary>Encodes a set of characters from the specified character array into the specified byte array.</summary>
    /// <returns>The actual number of bytes written into <paramref name="bytes"></paramref>.</returns>
    /// <param name="chars">The character array containing the set of characters to encode.</param>
    /// <param name="charIndex">The index of the first character to encode.</param>
    /// <param name="charCount">The number of characters to encode.</param>
    /// <param name="bytes">The byte array to contain the resulting sequence of bytes.</param>
    /// <param name="byteIndex">The index at which to start writing the resulting sequence of bytes.</param>
    /// <param name="flush">true to simulate clearing the internal state of the <see cref="T:System.Text.Encoder"></see>; otherwise, false.</param>
    /// <exception cref="T:System.ArgumentOutOfRangeException">charCount or or byteIndex is less than zero.-or-charIndex and charCount do not denote a valid range in chars.-or-byteIndex is not a valid index in bytes.</exception>
    /// <exception cref="T:System.ArgumentNullException">bytes is null.-or-chars is null.</exception>
    /// <exception cref="T:System.ArgumentException">bytes does not have enough capacity to accommodate the resulting bytes.</exception>
    /// <exception cref="T:System.Text.EncoderFallbackException">A fallback occurred.</exception>
    public override Int32 GetBytes(Char[] chars, Int32 charIndex, Int32 charCount, Byte[] bytes, Int32 byteIndex, Boolean flush)
    {
      int stop = charIndex + charCount - 1;
      chars = (char[])chars.Clone();
      for (int i = charIndex; i <= stop; i++) {
        char character = chars[i];
        // All keys are at or above 'Á' (U+00C1), so this check skips the table lookup for plain
        // ASCII characters.
        if (character >= 'Á' && this.m_Translator.ContainsKey(character)) {
          // The copy of the input array is changed before it is handed to the inner ASCII encoder.
          chars[i] = (char)m_Translator[character];
        } //if
      } //for

      // Characters that are not mapped and not ASCII fall to the inner encoder's fallback.
      return m_Encoder.GetBytes(chars, charIndex, charCount, bytes, byteIndex, flush);
    }


    #endregion
  }
}
