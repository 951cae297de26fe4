namespace MSXSpriteEditor
{
  /// <summary>
  /// What a tile paste takes from the paste buffer.
  /// </summary>
  public enum PasteOptions
  {
    Both,
    PatternDataOnly,
    ColourDataOnly
  }
}
