namespace DSS.DeviceOperation
{
    /// <summary>
    /// キーコードからボタンへの変換を行うクラス
    /// </summary>
    public class HIDOperation
    {
        /// <summary>
        /// Public field with no initializer, so it holds the enum's zero value until assigned.
        /// </summary>
        public ButtonType buttonType;

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public HIDOperation()
        {
        }
    }
}
