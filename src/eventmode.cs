namespace CutLog
{
    /// <summary>Куда переходит карта раскроя в save_rectangles</summary>
    public enum eventmode
    {
        NextDiam,
        PrevDiam,
        directchange
    }
}
