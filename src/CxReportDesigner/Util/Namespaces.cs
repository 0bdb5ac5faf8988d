// 以下命名空间只被 using 引用，程序不从中取任何类型
namespace CxMessageBox { }
namespace CxModel.XMLEntity { }
namespace CxEntity { }
namespace CxReportDesigner.Util { }
namespace CxReportDesigner.Dialogs { }
