namespace MinoNex.ParseParam
{
    /// <summary>
    /// 段落格式要查找解析的属性
    /// 由评分规则的 PropKey 按名称(忽略大小写)解析
    /// </summary>
    enum KSWpsFormatParaGraphEnum
    {
        NotSupport,
        Alignment,
        CharacterFirstIndent,
        LineUnitBefore,
        LineUnitAfter,
        CharacterLeftIndent,
        CharacterRightIndent,
        LineSpacingRule,
        DropCap_Position,
        DropCap_FontName,
        DropCap_LinesToDrop,
        DropCap_DistanceFromText
    }
}
