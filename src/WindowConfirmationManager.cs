/// <summary>
///     对话框的按钮
/// </summary>
public enum WindowConfirmationButtons
{
    /// <summary>
    ///     关闭按钮
    /// </summary>
    bt_Close,

    /// <summary>
    ///     右边的按钮 （当按钮状态为 TwoButtons 时）
    /// </summary>
    bt_OK,

    /// <summary>
    ///     下方的确定按钮（只有 vip商店界面 用）
    /// </summary>
    bt_Select,

    /// <summary>
    ///     左边的按钮 （当按钮状态为 TwoButtons 时）
    /// </summary>
    bt_Cancel
}

/// <summary>
///     对话框显示的按钮个数类型
/// </summary>
public enum WindowConfirmationShowType
{
    /// <summary>
    ///     当前状态默认显示两个按钮， 左边关闭按钮、中间取消按钮、右边确认按钮
    /// </summary>
    TwoButtons,

    /// <summary>
    ///     当前状态默认显示一个按钮， 右上角关闭按钮、中间按钮
    /// </summary>
    OneButtons,

    /// <summary>
    ///     当前状态不默认显示任何按钮， 右上角关闭按钮
    /// </summary>
    NoButtons
}
