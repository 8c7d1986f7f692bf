namespace Aspose.Email.Storage.Pst { public class FolderInfo {} }
namespace Aspose.Email.Mapi { }
