// Names under which the files of 004_AppPages use classes that App.Core already holds: one class,
// several names.
global using Resource = App.Core.TextValue;
global using ItemKey = App.Core.TextValue;
global using Flag = App.Core.Flag;
global using Cursor2 = App.Core.RegexMatchCursor;
global using Buffer2 = App.Core.SyncStringBuilder;
// ClientRouter.2.cs names the base that the other parts of ClientRouter call BaseWindow.
global using BaseRouter = App.Pages.BaseWindow;
