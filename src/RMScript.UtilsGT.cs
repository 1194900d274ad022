using System;

    public partial class RMScript : RandomMap {

    /// <summary>
    /// Sets the player tier from the highest level of the non-Gaia players, held within the
    /// starting and max levels, one tier every _gtLevelsPerTier levels.
    /// </summary>
    private void UtilsGT_PreInit()
    {
        int level = 0;
        for (int i = 1; i <= cNumberNonGaiaPlayers; i++)
        {
            level = Math.Max(level, RandomMap.GetPlayerLevel(i));
        }
        level = Math.Clamp(level, _gtStartingPlayerLevel, _gtMaxPlayerLevel);

        RandomMap.SetQuestVar(_gtPlayerTier, (level - _gtStartingPlayerLevel) / _gtLevelsPerTier);
    }

    /// <summary>
    /// One trigger a tier, which sets the nugget stats of that tier when the player tier matches.
    /// </summary>
    private void UtilsGT_Init()
    {
        for (int t = 0; t < _gtNuggetHp.Length; t++)
        {
            CreateTrigger("UtilsGT_TRACK_" + _gtCurrentTrackingIndex, true, false);
                TriggerCondition_QuestVarCheck(_gtPlayerTier, "==", t);
                TriggerEffect_SetNuggetStats(_gtNuggetHp[t], _gtNuggetMeleeDps[t], _gtNuggetRangedDps[t]);
            _gtCurrentTrackingIndex = _gtCurrentTrackingIndex + 1;
        }
    }
}
