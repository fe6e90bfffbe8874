/*
 * LogText takes no input and returns without doing any work.
 */
using System.Windows.Forms;

public class logging
{
    public void LogText()
    {
    }
}
