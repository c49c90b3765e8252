/*
 * Holds one email's fields: sender, title, content, origin, its EmailType and whether it contains
 * ads, each copied from the matching constructor argument.
 */
using UnityEngine;


public class OriginEmail
{
    public OriginEmail(string Sender, string Title, string Content, string From, EmailType emailType, bool IsContainAds)
    {
        this.Sender = Sender;
        this.Title = Title;
        this.Content = Content;
        this.From = From;
        this.emailType = emailType;
        this.IsContainAds = IsContainAds;
    }
    public string Sender;
    public string Title;
    public string Content;
    public string From;
    public EmailType emailType;
    public bool IsContainAds;


}
