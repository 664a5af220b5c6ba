// Stand-in for the jmail COM mail component (POP3 client, message, attachments), which no registry serves.
// mailQuote only declares fields of these types and calls none of their members.
namespace jmail
{
    public class POP3Class { }
    public class Message { }
    public class Attachments { }
    public class Attachment { }
}
