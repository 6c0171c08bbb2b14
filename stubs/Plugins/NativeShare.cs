// Stand-in for the NativeShare plug-in, written for this project: a phone's share sheet stands behind it; here it prints.
public class NativeShare
{
    string subject = "";
    string text = "";

    public NativeShare SetSubject(string subject)
    {
        this.subject = subject ?? "";
        return this;
    }

    public NativeShare SetText(string text)
    {
        this.text = text ?? "";
        return this;
    }

    public void Share()
    {
        System.Console.WriteLine("Share: " + subject);
        System.Console.WriteLine(text);
    }
}
