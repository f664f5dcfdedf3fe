using System.Windows.Forms;

namespace JalnoDor
{
  /// <summary>
  /// Frame that shows a web page (the maker's web site from the host's Help menu) in the host's panel.
  /// The browser control is made when the first address is set, not when the host creates the frame.
  /// </summary>
  public class BrowserPlugIn : CeweMCPlugIn
  {
    private string _url = string.Empty;
    private WebBrowser _webBrowser = null;

    /// <summary>
    /// Address of the page shown; setting it opens the page.
    /// </summary>
    public string Url
    {
      get { return _url; }
      set
      {
        _url = value;
        if (_webBrowser == null)
        {
          _webBrowser = new WebBrowser();
          _webBrowser.Dock = DockStyle.Fill;
          _webBrowser.Name = "webBrowser";
          this.contentPanel.Controls.Add(_webBrowser);
        }
        _webBrowser.Navigate(_url);
      }
    }
  }
}
