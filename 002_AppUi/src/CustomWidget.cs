/*
 * Keeps a host context, a payload and the last dispatched value for a GTK widget. Dispatch records
 * the value and, when the host is a MainWindow4, registers this widget with it under that value.
 * The nested holder classes each wrap one EventHandler.
 */
using System;
using Gtk;
using App.Core;
namespace App.Ui {
    public class CustomWidget : Widget  {
        public static int Idle = 0;
        public static int Loading = 1;
        public static int Ready = 2;

        private object payload;

        public AppContext2 Host = null;
        private int lastValue = 0;

        public class ClickHandlerHolder  {
            public System.EventHandler Handler = null;

            public ClickHandlerHolder(EventHandler handler)  {
                Handler = handler;
            }
        }

        public class SizeHandlerHolder  {
            public System.EventHandler Callback = null;

            public SizeHandlerHolder(EventHandler handler)  {
                Callback = handler;
            }
        }

        public void SetLevel(int level) {

        }

        public void SetPayload(object value)  {
            this.payload = value;
        }

        public CustomWidget(AppContext2 host)  {
            this.Host = host;
        }

        public void Dispatch(int value)  {
            this.lastValue = value;

            // A null host or a host of any other type only gets the value recorded in lastValue.
            if(this.Host is MainWindow4) {
                ((MainWindow4)this.Host).AddWidget(value, this);
            }
        }

        public int GetLastValue() {
            return lastValue;
        }
    }
}
