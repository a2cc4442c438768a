namespace OddsBoard
{
    /// <summary>
    /// 進捗画面表示デリゲート
    /// </summary>
    internal delegate void ProgressCallBack(frmProgress progress);
}
