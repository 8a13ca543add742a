/*
 * Event data carrying one message string received from web content.
 */
namespace Zendavia.Controls.ZendaviaWebViewNS;

public class JavascriptMessageEventArgs(string payload) : EventArgs
{
    public string Payload { get; private set; } = payload;
}
