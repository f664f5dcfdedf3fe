namespace JalnoDor
{
  /// <summary>
  /// Positions of the frame images in the host's tree image list (TableWrite.bmp, TableRead.bmp).
  /// </summary>
  public enum ImageIndexes
  {
    ImageIndexConfigFrame = 4,
    ImageIndexReadingFrame = 5,
  }
}
