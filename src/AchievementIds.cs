/// <summary>
/// Holds the achievement identifier strings as compile-time constants, named by score thresholds
/// and by distance thresholds. Callers pass these values wherever an achievement ID string is
/// expected. Because they are const, each value is copied into calling code at compile time, so
/// changing one means rebuilding every caller. Declarations are not sorted by threshold.
/// </summary>
public static class AchievementIds
{
   
    public const string achievement_score_100000 = "ACHIEVEMENT_ID_SCORE_100000";

   
    public const string achievement_distance_1000km = "ACHIEVEMENT_ID_DISTANCE_1000KM";

   
    public const string achievement_score_2000 = "ACHIEVEMENT_ID_SCORE_2000";

  
    public const string achievement_score_50 = "ACHIEVEMENT_ID_SCORE_50";

   
    public const string achievement_distance_1500km = "ACHIEVEMENT_ID_DISTANCE_1500KM";


    public const string achievement_distance_800km = "ACHIEVEMENT_ID_DISTANCE_800KM";

   
    public const string achievement_distance_200000m = "ACHIEVEMENT_ID_DISTANCE_200000M";

   
    public const string achievement_score_15000 = "ACHIEVEMENT_ID_SCORE_15000";

   
    public const string achievement_score_25000 = "ACHIEVEMENT_ID_SCORE_25000";


    public const string achievement_score_5000 = "ACHIEVEMENT_ID_SCORE_5000";

   
    public const string achievement_score_10000 = "ACHIEVEMENT_ID_SCORE_10000";

  
    public const string achievement_score_50000 = "ACHIEVEMENT_ID_SCORE_50000";

  
    public const string achievement_distance_5000km = "ACHIEVEMENT_ID_DISTANCE_5000KM";

  
    /// <summary>
    /// The two metre-based IDs, 100000M and 200000M, are the only distance entries not given in
    /// kilometres. 100000 m equals 100 km, and no separate 100 km constant is declared.
    /// </summary>
    public const string achievement_distance_100000m = "ACHIEVEMENT_ID_DISTANCE_100000M";

  
    public const string achievement_score_1000 = "ACHIEVEMENT_ID_SCORE_1000";

   
    public const string achievement_score_500 = "ACHIEVEMENT_ID_SCORE_500";

  
    public const string achievement_distance_2000km = "ACHIEVEMENT_ID_DISTANCE_2000KM";

    
    public const string achievement_distance_500km = "ACHIEVEMENT_ID_DISTANCE_500KM";


    public const string achievement_score_200 = "ACHIEVEMENT_ID_SCORE_200";

    
    public const string achievement_score_100 = "ACHIEVEMENT_ID_SCORE_100";
 
}
