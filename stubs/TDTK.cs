// Stand-in for the tower-defence toolkit's tower database: the list of towers that the loaded
// scene's TowerDB object holds, one UnitTower per tower id.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TDTK
{
    public class TowerDB : MonoBehaviour
    {
        public List<UnitTower> towerList = new List<UnitTower>();

        public static List<UnitTower> Load()
        {
            return FindObjectOfType<TowerDB>().towerList;
        }
    }

    [Serializable]
    public class UnitTower
    {
        public string desp;

        public string GetDespGeneral()
        {
            return desp;
        }
    }
}
