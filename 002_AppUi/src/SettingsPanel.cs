namespace App.Ui {
  /// <summary>
  /// Panel bound to the host state passed to the base constructor; the static helpers below are
  /// thin typed wrappers over GTK members.
  /// </summary>
  public class SettingsPanel : CustomWidget {
    private Core.AppContext2 state;

    public SettingsPanel(Core.AppContext2 hostState) : base(hostState)
    {
      state = hostState;
    }

    [System.Security.SecuritySafeCritical]
    internal static string ReadText<T0>(T0 value, int tokenA, int tokenB) where T0 : Core.TextValue
    {
      return (string)(Core.TextValue)value;
    }

    [System.Security.SecuritySafeCritical]
    internal static Gtk.TextTagTable GetTagTable<T0>(T0 buffer, char tokenA, int tokenB) where T0 : Gtk.TextBuffer
    {
      return ((Gtk.TextBuffer)buffer).TagTable;
    }

    [System.Security.SecuritySafeCritical]
    internal static int GetActiveIndex<T0>(T0 comboBox, int tokenA, int tokenB) where T0 : Gtk.ComboBox
    {
      // Active is -1 when no item is selected.
      return ((Gtk.ComboBox)comboBox).Active;
    }

    [System.Security.SecuritySafeCritical]
    internal static bool HasPrefix<T0, T1>(T0 text, T1 prefix, short tokenA, char tokenB)
      where T0 : class
      where T1 : class
    {
      // Both arguments are cast to string, so a non-string argument throws InvalidCastException; a
      // null text throws NullReferenceException.
      return ((string)(object)text).StartsWith((string)(object)prefix);
    }

    [System.Security.SecuritySafeCritical]
    internal static void RunApplication(short tokenA, char tokenB)
    {
      // Blocks the calling thread until the GTK main loop is quit.
      Gtk.Application.Run();
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetLabelText<T0, T1>(T1 label, T0 text, int tokenA, int tokenB)
      where T0 : class
      where T1 : Gtk.Label
    {
      ((Gtk.Label)label).Text = (string)(object)text;
    }

    [System.Security.SecuritySafeCritical]
    internal static System.Diagnostics.Process StartProcess<T0, T1>(T1 fileName, T0 arguments, short tokenA, int tokenB)
      where T0 : class
      where T1 : class
    {
      // Returns the started process; the token parameters are ignored.
      return System.Diagnostics.Process.Start((string)(object)fileName, (string)(object)arguments);
    }
  }
}
