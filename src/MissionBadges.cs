/*
 * Maps each level number to the badge icon shown at that level, so other code can ask the single
 * instance which icon belongs to a level. Awake registers the instance and Start flattens the
 * inspector badge lists into the lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionBadges : MonoBehaviour 
{
    static MissionBadges _Instance;

    public GameObject MoreComingSoon;
    public Badge[] AllBadges;

    [System.Serializable]
    public class Badge
    {
        public int[] LevelsShownAt; // the set of levels where this badge will show up
        public GameObject BadgeIcon;      
    }

    Dictionary<int, GameObject> LevelToBadge;

    public static MissionBadges Instance { get { return _Instance; } }

    void Awake()
    {
        _Instance = this;
    }

    void Start()
    {
        LevelToBadge = new Dictionary<int, GameObject>();

        for (int i = 0; i < AllBadges.Length; i++) 
        {
            for (int j = 0; j < AllBadges[i].LevelsShownAt.Length; j++) 
            {
                // Each level may appear in only one badge, since Dictionary.Add throws on a
                // repeated key.
                LevelToBadge.Add(AllBadges[i].LevelsShownAt[j], AllBadges[i].BadgeIcon);
            }
        }
    }

    public GameObject GetBadgeAtLevel(int level)
    {
        // Before Start builds the map, or for a level no badge lists, MoreComingSoon is returned.
        if (LevelToBadge != null && LevelToBadge.ContainsKey(level))
            return LevelToBadge[level];

        return MoreComingSoon;
    }
}
