using System.IO;
using System.Linq;
using System.Security;
using System.Xml;
using System.Xml.Linq;

namespace MSXData
{
  /// <summary>
  /// Data is indexed [x, y] with x in 0..31 and y in 0..23; -1 marks an empty cell.
  /// </summary>
  public class ScreenLayout
  {
    public short[,] Data { get; } = new short[32, 24];

    public ScreenLayout()
    {
      for (int y = 0; y < 24; y++)
        for (int x = 0; x < 32; x++)
          Data[x, y] = -1;

      Tileset = new int[3];
      for (int i = 0; i < 3; i++)
        Tileset[i] = 0;
    }

    public string Name { get; set; }
    public int[] Tileset { get; set; }

    public string LabelName
    {
      get
      {
        // "A - B" becomes "A  B", then "A__B", then "A_B", so spaces around a dash collapse to one
        // underscore.
        return Name?.Replace("-", "").Replace(' ', '_').Replace("__", "_").ToUpper();
      }
    }

    public void SaveToFile(StreamWriter sw)
    {
      sw.WriteLine("<ScreenLayout name=\"{0}\" tileset0=\"{1}\" tileset1=\"{2}\" tileset2=\"{3}\" >", SecurityElement.Escape(Name), Tileset[0], Tileset[1], Tileset[2]);
      for (int y = 0; y < 24; y++)
      {
        sw.Write(string.Format("<ScreenLayoutLine y=\"{0}\" data=\"{1}", y, Data[0, y]));
        for (int x = 1; x < 32; x++)
          sw.Write(string.Format(",{0}", Data[x, y]));
        sw.WriteLine("\" />");
      }
      sw.WriteLine("</ScreenLayout>");
    }

    /// <summary>
    /// Lines without a data attribute, or with a y outside 0..23, throw here, as this overload has
    /// no catch.
    /// </summary>
    public bool LoadFromFile(XElement element)
    {
      Name = element.Attribute("name").Value;

      Tileset[0] = System.Convert.ToInt32(element.Attribute("tileset0") != null ? element.Attribute("tileset0").Value : "0");
      Tileset[1] = System.Convert.ToInt32(element.Attribute("tileset1") != null ? element.Attribute("tileset1").Value : "0");
      Tileset[2] = System.Convert.ToInt32(element.Attribute("tileset2") != null ? element.Attribute("tileset2").Value : "0");

      foreach (var sle in element.Elements("ScreenLayoutLine"))
      {
        int y = int.Parse(sle.Attribute("y").Value);
        var data = sle.Attribute("data").Value.Split(',');
        // Short lines fill only their leading cells; extra values past 32 are ignored.
        for (int x = 0; x < 32 && x < data.Length; x++)
          Data[x, y] = short.Parse(data[x]);
      }
      return true;
    }

    public bool LoadFromFile(XmlReader sr)
    {
      try
      {
        Name = sr.GetAttribute("name");
        string tilesetAttr0 = sr.GetAttribute("tileset0");
        string tilesetAttr1 = sr.GetAttribute("tileset1");
        string tilesetAttr2 = sr.GetAttribute("tileset2");

        Tileset[0] = System.Convert.ToInt32(tilesetAttr0 != null ? tilesetAttr0 : "0");
        Tileset[1] = System.Convert.ToInt32(tilesetAttr1 != null ? tilesetAttr1 : "0");
        Tileset[2] = System.Convert.ToInt32(tilesetAttr2 != null ? tilesetAttr2 : "0");

        while (sr.ReadToFollowing("ScreenLayoutLine"))
        {
          int y = int.Parse(sr.GetAttribute("y"));
          var data = sr.GetAttribute("data").Split(',');
          for (int x = 0; x < 32 && x < data.Length; x++)
            Data[x, y] = short.Parse(data[x]);
        }
        return true;
      }
      catch (System.Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Splits on '\n' only, so a "\r" from CRLF text is removed by the Trim; text after ';' on each
    /// row is dropped.
    /// </summary>
    private string[] CleanAndSplitText(string text)
    {
      return text
        .Split('\n')
        .Select(v => v.Split(';')[0].Replace('\t', ' ').Trim())
        .ToArray();
    }

    public bool ImportFromText(string importText)
    {
      var rows = CleanAndSplitText(importText);
      try
      {
        int x = 0, y = 0;
        // Any space, "db" before a tab or comma anywhere in the text selects assembler parsing;
        // otherwise each row is read as packed two-digit hex pairs, which may hold "db".
        if (importText.Contains(" ") || importText.Contains("db\t") || importText.Contains(","))
        {//could be assembler syntax, with defintion (e.g. db) and commas between numbers
          foreach (var row in rows)
          {
            if (y >= 24) break;
            if (!row.Contains(";") && row.Trim().Length > 0 && !row.Trim().StartsWith("."))
            {
              // Everything up to the first space is treated as the directive (e.g. db) when that
              // space comes before the first comma; otherwise the row keeps its whole text.
              var tokens = row.Trim().Substring(row.Trim().Split(',')[0].Contains(" ") ? row.Trim().IndexOf(' ') + 1 : 0).Split(',');
              foreach (string token in tokens)
              {
                int value = 0;
                // Any "h" anywhere in the token, not just a suffix, selects hex; the later prefix
                // checks only run when no "h" is present.
                if (token.ToLower().Contains("h"))//if it contains an h, then it's hex
                  value = System.Convert.ToInt16(token.Trim().TrimEnd('h', 'H'), 16);
                else if (token.Trim().StartsWith("&"))//if it starts with an &, then it's hex
                  value = System.Convert.ToInt16(token.Trim().TrimStart('&'), 16);
                else if (token.Trim().StartsWith("%"))//if it starts with an %, then it's binary
                  value = System.Convert.ToInt16(token.Trim().TrimStart('%'), 2);
                else if (token.Trim() != "")
                  value = System.Convert.ToInt16(token.Trim());//else it must just be a straight up number


                // A token that is empty after trimming, such as the one after a trailing comma,
                // still writes 0 and advances the cursor.
                Data[x, y] = (short)value;
                x++;
                if (x >= 32)
                {
                  x = 0; y++;
                  if (y >= 24) break;
                }
              }
            }
          }
        }
        else
        {//forget assembler, just read the raw hex per row
          foreach (var row in rows)
          {
            if (y >= 24) break;
            if (!row.Contains(";"))
            {
              // An odd trailing hex digit is ignored, because only whole pairs are read.
              for (int i = 0; i < row.Length / 2; i++)
              {
                short num = System.Convert.ToInt16(row.Substring(i * 2, 2), 16);
                Data[x, y] = num;
                x++;
                if (x >= 32)
                {
                  x = 0; y++;
                  if (y >= 24) break;
                }
              }
            }
          }
        }
      }
      catch
      {
        //couldn't parse properly
        return false;
      }
      return true;
    }
  }
}
