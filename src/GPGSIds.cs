/// <summary>
/// String constants for seventeen achievements and one leaderboard, each holding the identifier
/// string used for that item. They are const, so each value is copied into every compiled place
/// that uses it, and changing one means rebuilding the code that references it.
/// </summary>
public static class GPGSIds
{
    public const string achievement_coin_collector_iii = "ACHIEVEMENT_COIN_COLLECTOR_III_ID";
    
    public const string achievement_king_of_ninja_star = "ACHIEVEMENT_KING_OF_NINJA_STAR_ID";
    
    public const string achievement_the_best_runner = "ACHIEVEMENT_THE_BEST_RUNNER_ID";
    
    public const string achievement_coin_collector_iv = "ACHIEVEMENT_COIN_COLLECTOR_IV_ID";
    
    public const string achievement_expert_runner = "ACHIEVEMENT_EXPERT_RUNNER_ID";
    
    public const string achievement_zombie_exterminator = "ACHIEVEMENT_ZOMBIE_EXTERMINATOR_ID";
    
    public const string achievement_full_of_energy = "ACHIEVEMENT_FULL_OF_ENERGY_ID";
    
    public const string achievement_coin_collector_i = "ACHIEVEMENT_COIN_COLLECTOR_I_ID";
    
    public const string achievement_zombie_runner = "ACHIEVEMENT_ZOMBIE_RUNNER_ID";
    
    public const string achievement_diamond_collector_ii = "ACHIEVEMENT_DIAMOND_COLLECTOR_II_ID";
    
    public const string achievement_zombie_slayer = "ACHIEVEMENT_ZOMBIE_SLAYER_ID";
    
    public const string achievement_diamond_collector_iii = "ACHIEVEMENT_DIAMOND_COLLECTOR_III_ID";
    
    public const string leaderboard_zombie_runner_leaderboard = "LEADERBOARD_ZOMBIE_RUNNER_ID";
    
    public const string achievement_rookie_runner = "ACHIEVEMENT_ROOKIE_RUNNER_ID";
    
    public const string achievement_diamond_collector_iv = "ACHIEVEMENT_DIAMOND_COLLECTOR_IV_ID";
    
    public const string achievement_diamond_collector_i = "ACHIEVEMENT_DIAMOND_COLLECTOR_I_ID";
    
    public const string achievement_coin_collector_ii = "ACHIEVEMENT_COIN_COLLECTOR_II_ID";
    
    public const string achievement_zombie_killer = "ACHIEVEMENT_ZOMBIE_KILLER_ID";
    
}
