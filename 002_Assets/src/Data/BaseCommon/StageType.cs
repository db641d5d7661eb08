namespace BaseCommon
{
    // the StageType column of bt_stage, the same values as CommonDefine.StageType
    public enum StageType
    {
        HIDDEN = (int)CommonDefine.StageType.Hidden,
    }
}
