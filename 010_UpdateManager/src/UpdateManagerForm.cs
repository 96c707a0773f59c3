using System.Windows.Forms;

namespace UpdateManager {
  /// <summary>
  /// Base of the update manager's forms: they reach the model and the hidden main form of the
  /// process through it.
  /// </summary>
  public class UpdateManagerForm : Form {
    protected UpdateManagerModel Model {
      get { return Program._model; }
    }

    protected HiddenForm MainForm {
      get { return Program._form; }
    }
  }
}
