/*
 * SetLanguage sets the thread's UI culture and relabels the frame and its child plug-in from their
 * resources. Both thread cultures are saved and restored in finally. SupportsLanguage is checked
 * against a supported specific culture and a neutral one.
 */
using System.Globalization;
using System.Threading;
using Xunit;

namespace JalnoDor.Tests
{
  public class LanguageTests
  {
    [Fact]
    public void SetLanguageRelabelsTheFrameAndItsChildrenFromTheirResources()
    {
      // Both cultures are saved, because SetLanguage changes at least the UI culture and later
      // tests must not inherit it.
      CultureInfo culture = Thread.CurrentThread.CurrentCulture;
      CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
      try
      {
        var frame = new LanguageFrame();
        var child = new LanguageFrame();
        // The child is added before SetLanguage, so the call has to pass the language on to it.
        frame.Add(child);

        frame.SetLanguage(new CultureInfo("fr-FR"));
        Assert.Equal("fr-FR", Thread.CurrentThread.CurrentUICulture.Name);
        Assert.Equal("Bonjour", frame.GreetingLbl.Text);
        Assert.Equal("Enregistrer", frame.SaveTsmi.Text);
        Assert.Equal("Bonjour", child.GreetingLbl.Text);
        // A text the resources do not hold stays.
        Assert.Equal("42", frame.NumberLbl.Text);

        // Switching to en-GB must bring the English texts back, not keep the French ones.
        frame.SetLanguage(new CultureInfo("en-GB"));
        Assert.Equal("Hello", frame.GreetingLbl.Text);
        Assert.Equal("Save", frame.SaveTsmi.Text);
      }
      finally
      {
        Thread.CurrentThread.CurrentCulture = culture;
        Thread.CurrentThread.CurrentUICulture = uiCulture;
      }
    }

    [Fact]
    public void OnlyTheListedLanguagesAreSupported()
    {
      var plugIn = new CeweMCPlugIn();
      Assert.True(plugIn.SupportsLanguage(new CultureInfo("sv-SE")));
      // The neutral "fr" is not supported.
      Assert.False(plugIn.SupportsLanguage(new CultureInfo("fr")));
    }
  }
}
