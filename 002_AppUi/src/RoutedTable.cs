/*
 * Provides a GTK table that hands an integer and itself to its owning context, plus a small
 * column-and-row size holder and a set of one-call static wrappers over GTK, reader, reflection
 * and process exit calls. Dispatch is the only path from the table to the context, and it only
 * reaches AddWidget when the context is a MainWindow4.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq.Expressions;
using System.Linq;
using Gtk;
using Gdk;
using Pango;
using pbr=Pango.Rectangle;
using App.Core;


namespace App.Ui
{
    public class RoutedTable : Gtk.Table     {
        public AppContext2 Target;
        public int LastValue;
        /// <summary>
        /// LastValue is set before the type test, so it holds the latest value even when Target is
        /// not a MainWindow4 and nothing is forwarded.
        /// </summary>
        public void Dispatch(int b)       {
            LastValue=b;
            if (Target is MainWindow4)
                ((MainWindow4)Target).AddWidget(b,this);
        }
        public class GridSize
        {
            
            public int Columns,Rows;
            public float Scale;
            
            public static int StateIdle=0,StateActive=1,StateClosed=2;
            public GridSize(int b,int g,float h)
            {
                this.Columns=b;
                Rows=g;
            }
            public GridSize(int b,int g)
            {
                this.Columns=b;
                Rows=g;
            }
        }
        /// <summary>
        /// Starts as a 1x1 table with non-homogeneous cells; a null Target simply makes the type
        /// test in Dispatch fail.
        /// </summary>
        public RoutedTable(AppContext2 b):base(1,1,false)
        {
       
            Target=b; 
        }
        /// <summary>
        /// Copies the children into a list first, so the check runs over a snapshot of the current
        /// children.
        /// </summary>
        public bool ContainsChild(Gtk.Widget b) {return this.Children.OfType<Gtk.Widget>().ToList().Contains(b);}
        public void InitializeChild(Gtk.Widget b,ListPanel.Spacing e) {this.Add(b);}    

        internal static string ResolveName<T0>(T0 b, short e, short g) where T0 : AppContext2
        {
            // The as cast yields null instead of throwing when w() returns something other than a
            // string.
            return b.w() as string;
        }

        internal static void TerminateApp(int b, short e, short g)
        {
            // Ends the process with b as the exit code; no code after this call runs.
            Environment.Exit(b);
        }

        internal static void AddToBox<T0, T1>(T1 b, T0 e, short g, short h) where T0 : Gtk.Widget where T1 : Gtk.Box
        {
            b.PackStart(e);
        }

        internal static void CloseReader<T0>(T0 b, short e, short g) where T0 : TextReader
        {
            b.Close();
        }

        internal static Assembly FindEntryAssembly(int b, char e)
        {
            return Assembly.GetEntryAssembly();
        }

        internal static void SetDrawIndicator<T0>(T0 b, bool e, short g, short h) where T0 : Gtk.ToggleButton
        {
            b.DrawIndicator = e;
        }

        internal static void ApplyAlignment<T0>(T0 b, float e, float g, short h, char i) where T0 : Gtk.Misc
        {
            b.SetAlignment(e, g);
        }

        internal static Gtk.TreeViewColumn[] GetColumns<T0>(T0 b, short e, short g) where T0 : Gtk.TreeView
        {
            return b.Columns;
        }

        internal static void ShowMenu<T0>(T0 b, int e, char g) where T0 : Gtk.Menu
        {
            b.Popup();
        }

        internal static void BindReleaseHandler<T0, T1>(T1 b, T0 e, char g, short h) where T0 : class where T1 : Gtk.Widget
        {
            // If e is not a ButtonReleaseEventHandler the as cast gives null, and adding null to
            // the event leaves its handlers unchanged.
            b.ButtonReleaseEvent += e as Gtk.ButtonReleaseEventHandler;
        }

        internal static void SetColumnTitle<T0, T1>(T0 b, T1 e, char g, int h) where T0 : Gtk.TreeViewColumn where T1 : class
        {
            // The cast through object throws InvalidCastException when e is not a string; a null e
            // sets a null title.
            b.Title = (string)(object)e;
        }
    }
}
