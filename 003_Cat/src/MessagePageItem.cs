/*
 * Holds one message entry's title, date text, summary and full contents.
 */
using System;

public class MessagePageItem
{
    public string Title { get; set; }

    public string DateTime { get; set; }

    public string Contents { get; set; }

    public string WholeContents { get; set; }
}
