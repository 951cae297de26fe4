/*
 * Holds a project name and a string-keyed sprite definition dictionary, created once and exposed
 * through a getter only.
 */
using System.Collections.Generic;

namespace MSXData
{
	public class Project
	{
		public string Name { get; set; }

		public Dictionary<string, SpriteDefinition> SpriteTable
		{
			get { return spriteTable; }
		}
		private Dictionary<string, SpriteDefinition> spriteTable = new Dictionary<string, SpriteDefinition>();
		public Project()
		{
		}
	}
}
