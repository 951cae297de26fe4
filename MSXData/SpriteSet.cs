/*
 * Holds a named list of sprite definitions and moves it to and from XML text. SaveToFile and
 * ToString wrap each sprite's own element in a SpriteSet element, and LoadFromFile rebuilds the
 * list from the Sprite child elements.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Security;
using System.Text;
using System.Xml.Linq;

namespace MSXData
{
    public class SpriteSet
    {
        public string Name { get; set; }
        public List<SpriteDefinition> Sprites { get; set; }

        public SpriteSet()
        {
            Name = "default";
            Sprites = new System.Collections.Generic.List<SpriteDefinition>();
            // A new set always starts with one blank 16x16 sprite. LoadFromFile replaces this list.
            Sprites.Add(new SpriteDefinition(16) { Name = "sprite_1" });
        }

        //-------------------------------------------------

        public void SaveToFile(StreamWriter sw)
        {
            // Each sprite writes its own self-closing element inside this opening tag.
            sw.WriteLine("<SpriteSet name=\"" + SecurityElement.Escape(Name) + "\" >");
            foreach (var spr in Sprites) {
                spr.SaveToFile(sw);
            }
            sw.WriteLine("</SpriteSet>");
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Unlike SaveToFile, this opening tag has no line break, so the first sprite follows
            // on the same line.
            sb.AppendFormat("<SpriteSet name=\"{0}\" >", SecurityElement.Escape(Name));
            foreach (var spr in Sprites) {
                sb.Append(spr.ToString());
            }
            sb.AppendLine("</SpriteSet>");
            return sb.ToString();
        }

        public bool LoadFromFile(XElement element)
        {
            // A missing name falls back to the same default the constructor uses.
            Name = element.Attribute("name")?.Value ?? "default";
            // An element with no Sprite children leaves the set empty, without the constructor's
            // default sprite.
            Sprites.Clear();
            var spriteElements = element.Elements("Sprite");
            if (spriteElements != null) {
                foreach (var spElement in spriteElements) {
                    // The size is 16 because SetLayerBytes reads the 32-byte 16x16 layout.
                    SpriteDefinition sp = new SpriteDefinition(16);
                    // Sprites whose layer1 is missing or empty are skipped, not added blank.
                    if (sp.LoadFromFile(spElement)) {
                        Sprites.Add(sp);
                    }
                }
            }
            // Returns true whenever it finishes; a rejected sprite only shortens the list.
            return true;
        }

    }
}
