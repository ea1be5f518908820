/// <summary>
/// Holds string constants that each name a configuration table, so other code can refer to a table
/// through a shared member rather than a repeated literal. The class has no state or methods.
/// Because every member is const, its value is compiled into each caller that uses it, so changing
/// a value means rebuilding those callers too.
/// </summary>
public class ConfigConstantUtils
{
    /// <summary>
    /// Values do not share one case style: this one is all lowercase while neighbours such as
    /// LanguageConfig keep mixed case, so any exact name comparison must use the value as written.
    /// </summary>
    public const string BrainScienceTipConfig = "brainsciencetipconfig";

    public const string LanguageConfig = "LanguageConfig";

    public const string AudioConfig = "AudioConfig";

    /// <summary>
    /// The value is "TopSetting" rather than the member name, so the two cannot be used in place of
    /// each other.
    /// </summary>
    public const string GameTopSettingConfig = "TopSetting";

    public const string ShopConfig = "shopconfig";

    public const string RankConfig = "RankConfig";

    public const string IllicitTxtConfig = "IllicitTxtConfig";

    public const string VIPConfig = "vipconfig";

    /// <summary>
    /// 宝石配置表
    /// </summary>
    public const string StoreGemConfig = "StoreGemConfig";

    /// <summary>
    /// 系统异常提示配置
    /// </summary>
    public const string SystemErrorConfig = "SystemErrorConfig";

    /// <summary>
    /// 游戏配置表
    /// </summary>
    public const string GameConfig = "GameConfig";

    /// <summary>
    /// 游戏闯关配置表-勇往直前游戏
    /// </summary>
    public const string GamePassConfig = "GamePassConfig";


    public const string GameGradeLanguageConfig = "GameGradeLanguageConfig";

    /// <summary>
    /// 连击配置表
    /// </summary>
    public const string GameComboConfig = "ComboConfig";

    /// <summary>
    /// As with GameComboConfig above, the value drops the Game prefix that the member name carries.
    /// </summary>
    public const string GameMapSizeConfig = "MapSizeConfig";

    public const string GameMapDataConfig = "MapDataConfig";

    public const string GameAbilityConfig = "GameAbilityConfig";

    public const string GameIconConfig = "gameiconconfig";

    public const string GameGuideConfig = "gameguideconfig";

    public const string RoleNameConfig = "rolenameconfig";

    public const string SignUpBattleConfig = "signupbattleconfig";

    //学院任务解锁及奖励配置
    public const string CollegeTaskDiscribeConfig = "collegetaskdiscribeconfig";

    //训练费用预算和实际训练费用
    public const string PowerConfig = "powerconfig";

    //游戏通关显示等级配置
    public const string GameBattleLevelConfig = "gamebattlelevelconfig";

    public const string ProfessionNameConfig = "professionnameconfig";

    //年龄对比提示
    public const string AgeContrastConfig = "agecontrastconfig";

    public const string BadgeInfoConfig = "badgeinfoconfig";

    public const string VipRightConfig = "viprightconfig";

    public const string CouponConfig = "couponconfig";

    public const string FunctionVipConfig = "functionvipconfig";

    /// <summary>
    /// The value starts with "indepth" and ends in "questions", unlike the member name, so search
    /// for the value when tracing where this table is read.
    /// </summary>
    public const string DepthEvaluationQuestionConfig = "indepthevaluationquestions";

    public const string DepthEvaluationOrderConfig = "indepthevaluationorder";

    //出发页训练提示配置
    public const string StartPageTipConfig = "startpagetipconfig";

    //测评评估，问题-评估项目换算
    public const string QuestionAssessConfig = "questionassessconfig";

    //评估项目-实际年龄区间
    public const string QuestionAgeConfig = "questionageconfig";

    //游戏-年龄区间
    public const string TrainAgeQuantumConfig = "trainagequantumconfig";

    //游戏训练类型排序
    public const string TrainTypeSortConfig = "traintypesortconfig";

    //用户测评结果评估名称
    public const string UserEvaluateConfig = "userevaluateconfig";

    #region 游戏相关
    /// <summary>
    /// 游戏失败提示
    /// </summary>
    public const string GameFailedTipsConfig = "GameFailedTipsConfig";

    //游戏结算-能力项
    public const string GameAbilityIconsConfig = "GameAbilityIconsConfig";

    //游戏结算-能力项提示
    public const string TrainingGameLevelConfig = "TrainingGameLevelConfig";

    //真无限数学题库
    public const string UnLimitMathConfig = "UnLimitMathConfig";

    #endregion
}
