namespace Aspose.Email { public class MailMessage {} public class Attachment {} public class MailAddress {} public class MailAddressCollection {} }
namespace Aspose.Email.Storage.Mbox { }
