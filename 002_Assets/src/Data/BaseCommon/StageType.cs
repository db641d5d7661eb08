namespace BaseCommon
{
    // the StageType column of bt_stage (None 0, Normal 1, Hidden 2, SubBoss 3, Boss 4, as CommonDefine.StageType reads it)
    public enum StageType
    {
        HIDDEN = 2,
    }
}
