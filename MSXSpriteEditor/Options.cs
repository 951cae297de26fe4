/*
 * Holds the settings for writing byte data as source text: the output language, number format,
 * values per line and the text placed around each command and value, plus which kinds of data are
 * compressed and by which method. OutputDefaults fills the texts for a language and format,
 * GetValueOutput formats single bytes with them, and SaveToConfig and LoadFromConfig copy every
 * property to and from the application settings.
 */
using System.ComponentModel.DataAnnotations;
using MSXData.Compression;

namespace MSXSpriteEditor
{
  public class Options
  {
    public enum CompressionTypes
    {
      [Display(Name = "PL")] Pletter,
      [Display(Name = "RL")] RLE,
      [Display(Name = "D1")] Dan1,
      [Display(Name = "D3")] Dan3
    };

    /// <summary>
    /// Returns a new compressor for the chosen type; Dan1 and any value outside the enum both reach
    /// the default branch.
    /// </summary>
    public static ICompression CreateCompression(CompressionTypes compression)
    {
      ICompression comp;
      switch (compression)
      {
        case CompressionTypes.Pletter:
          comp = new Pletter();
          break;
        case CompressionTypes.RLE:
          comp = new RLE();
          break;
        case CompressionTypes.Dan3:
          comp = new Dan3();
          break;
        default:
          comp = new Dan1();
          break;
      }
      return comp;
    }

    /// <summary>
    /// The shared default settings object, so every Options instance reads and writes the same
    /// stored values.
    /// </summary>
    readonly Properties.Settings _config = Properties.Settings.Default;

    /// <summary>
    /// Saved in the settings as an int, so reordering these members changes how stored settings are
    /// read back; the same holds for the other two enums.
    /// </summary>
    public enum OutputOptionTypes
    {
      None,
      HexBlock,
      Hex,
      Decimal,
      AssemblerBinary
    }

    public enum OutputLanguages
    {
      Assembler,
      C,
      CVBasic
    }


    

    public CompressionTypes CompressionType { get; set; }

    public OutputOptionTypes OutputType { get; set; }

    public OutputLanguages OutputLanguage { get; set; }

    public string OutputCommandText { get; set; }

    public string OutputLeadingText { get; set; }
    
    public string OutputTrailingText { get; set; }

    public int OutputValuesPerLine { get; set; }
    
    public bool CompressTilesets { get; set; }
    
    public bool CompressScreenLayouts { get; set; }
    
    public bool CompressSprites { get; set; }

    /// <summary>
    /// Parses the text as hexadecimal first, so "1F" becomes 31; text that is not hex, or that
    /// exceeds FF, throws from Convert.ToByte.
    /// </summary>
    public string GetValueOutput(string value)
    {
      return GetValueOutput(System.Convert.ToByte(value, 16));
    }

    public string GetValueOutput(byte value)
    {
      switch (OutputType)
      {
        case OutputOptionTypes.AssemblerBinary:
          // The binary digits are read back as a decimal number so the zero-padding format
          // applies: 5 gives "101", then 101, then "00000101", and with a "%" lead the result is
          // "%00000101".
          return 
            OutputLanguage == OutputLanguages.Assembler 
            ? string.Format("{0}{1:00000000}{2}", OutputLeadingText, System.Convert.ToInt32(System.Convert.ToString(value, 2)), OutputTrailingText)
            : string.Format("{0}", value);
        case OutputOptionTypes.Decimal:
          // For Assembler the value is padded to three digits, so 7 gives "007"; other languages
          // get a plain "7".
          return
            OutputLanguage == OutputLanguages.Assembler 
            ? string.Format("{0}{1:000}{2}", OutputLeadingText, value, OutputTrailingText)
            : string.Format("{0}", value);
        case OutputOptionTypes.Hex:
          // With the Assembler defaults "0" and "h", 0x3C gives "03Ch"; C ignores the lead and
          // trail texts and gives "0x3C".
          return
            OutputLanguage == OutputLanguages.Assembler || OutputLanguage == OutputLanguages.CVBasic
            ? string.Format("{0}{1:X2}{2}", OutputLeadingText, value, OutputTrailingText) // No 0x for cvbasic - it fails
            : string.Format("0x{0:X2}", value);
        // None and HexBlock end here and give the plain decimal value with no lead or trail text.
        default:
          return value.ToString();
      }
    }

    /// <summary>
    /// Resets values per line to 8 and clears the three texts first, so C keeps them empty.
    /// OutputLanguage itself is not changed here. With Assembler or CVBasic, the None type throws
    /// ArgumentOutOfRangeException, while HexBlock keeps the texts empty.
    /// </summary>
    public void OutputDefaults(OutputOptionTypes outputType, OutputLanguages outputLanguage)
    {
      OutputType = outputType;
      OutputValuesPerLine = 8;
      OutputCommandText = "";
      OutputLeadingText = "";
      OutputTrailingText = "";
      if (outputLanguage == OutputLanguages.Assembler)
      {
        switch (outputType)
        {
          case OutputOptionTypes.HexBlock:
            break;
          case OutputOptionTypes.AssemblerBinary:
            OutputCommandText = @"db ";
            OutputLeadingText = @"%";
            OutputTrailingText = "";
            break;
          case OutputOptionTypes.Decimal:
            OutputCommandText = @"db ";
            OutputLeadingText = @"";
            OutputTrailingText = "";
            break;
          case OutputOptionTypes.Hex:
            OutputCommandText = @"db ";
            OutputLeadingText = @"0";
            OutputTrailingText = @"h";
            break;
          default:
            throw new System.ArgumentOutOfRangeException("outputType", outputType, null);
        }
        return;
      }

      // CvBasic
      if (outputLanguage == OutputLanguages.CVBasic)
      {
        switch (outputType)
        {
          case OutputOptionTypes.HexBlock:
            break;
          case OutputOptionTypes.AssemblerBinary:
            OutputCommandText = @"DATA BYTE ";
            OutputLeadingText = @"%";
            OutputTrailingText = @"";
            break;
          case OutputOptionTypes.Decimal:
            OutputCommandText = @"DATA BYTE ";
            OutputLeadingText = @"";
            OutputTrailingText = "";
            break;
          case OutputOptionTypes.Hex:
            OutputCommandText = @"DATA BYTE ";
            OutputLeadingText = @"$";
            OutputTrailingText = "";
            break;
          default:
            throw new System.ArgumentOutOfRangeException("outputType", outputType, null);
        }
        return;
      }
    }

    /// <summary>
    /// Enums are written as their int values, and Save then stores the whole settings object.
    /// </summary>
    public void SaveToConfig()
    {
      _config.OutputType = (int) OutputType;
      _config.OutputLanguage = (int) OutputLanguage;
      _config.OutputCommandText = OutputCommandText;
      _config.OutputLeadingText = OutputLeadingText;
      _config.OutputTrailingText = OutputTrailingText;
      _config.OutputValuesPerLine = OutputValuesPerLine;
      _config.CompressTilesets = CompressTilesets;
      _config.CompressScreenLayouts = CompressScreenLayouts;
      _config.CompressSprites = CompressSprites;
      _config.CompressionType = (int) CompressionType;
      _config.Save();
    }

    /// <summary>
    /// The stored ints are cast straight back to the enums with no range check, so an unknown
    /// compression value reaches CreateCompression's default branch.
    /// </summary>
    public void LoadFromConfig()
    {
      OutputType = (OutputOptionTypes) _config.OutputType;
      OutputLanguage = (OutputLanguages) _config.OutputLanguage;
      OutputCommandText = _config.OutputCommandText;
      OutputLeadingText = _config.OutputLeadingText;
      OutputTrailingText = _config.OutputTrailingText;
      OutputValuesPerLine = _config.OutputValuesPerLine;
      CompressTilesets = _config.CompressTilesets;
      CompressScreenLayouts = _config.CompressScreenLayouts;
      CompressSprites = _config.CompressSprites;
      CompressionType = (CompressionTypes)_config.CompressionType;
    }
  }
}
