namespace Aspose.Email.Clients.Exchange { public class ExchangeFolderInfo {} }
namespace Aspose.Email.Clients.Exchange.WebService { public interface IEWSClient {} }
