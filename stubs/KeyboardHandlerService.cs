// Stand-in for the outside library's keyboard handler service and argument guard.
using System;
using System.Windows.Forms;

namespace DevExpress.Services {
    public interface IKeyboardHandlerService {
        void OnKeyDown(KeyEventArgs e);
        void OnKeyPress(KeyPressEventArgs e);
        void OnKeyUp(KeyEventArgs e);
    }
}

namespace DevExpress.Utils {
    public static class Guard {
        public static void ArgumentNotNull(object value, string name) {
            if (value == null)
                throw new ArgumentNullException(name);
        }
    }
}
