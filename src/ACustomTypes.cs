/*
 * Declares plain data types with no methods: two classes with get/set properties for imported
 * vehicle and manufacturer-name rows, and serializable classes holding per-item and per-level
 * settings. None of them hold shared state or depend on a call order. Unity can store and edit the
 * public fields of every class marked System.Serializable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SQLite4Unity3d;
using TMPro;

/// <summary>
/// Unlike the serializable classes below, these members are auto-properties, not public fields.
/// </summary>
public class ImportVehicleData
{
    public int ID { get; set; }

    public bool hasMask { get; set; }
    public int vehicleSize { get; set; }
    public int vehicleType { get; set; }
    public string FolderName { get; set; }
}

public class ImportManufacturerFakeNameChange
{
    public string ManufacturerName { get; set; }
    public string FakeName { get; set; }
}

[System.Serializable]
public class StaticDiagnosticScanner
{
    public string DiagnosticScannerName;
    public int DiagnosticScannerID;
    public Sprite DiagnosticScannerImage;

    /// <summary>
    /// Both lists start as empty instances, so they are not null by default even when nothing is
    /// added.
    /// </summary>
    public List<DiagnosticScannerPrice> DiagnosticScannerPriceList = new List<DiagnosticScannerPrice>();
    public List<NeededSkill> NeededSkillList = new List<NeededSkill>();
    public int Learn_Cost_Diamond;
    public double Learn_Cost_Money;

    /// <summary>
    /// Both durations are counted in seconds and default to one minute.
    /// </summary>
    public int Learn_Duration = 60 /*Seconds*/;
    public int Diagnostic_Duration = 60 /*Seconds*/;

    /// <summary>
    /// Energy spent per diagnostic run when no other value is set.
    /// </summary>
    public int Diagnostic_Cost_Energy = 30 /*Energy*/;
}
[System.Serializable]
public class StaticEmployeeBrick
{
    public int LevelID;
    public string EmployeeName;
    public Sprite EmployeeImage;
    public float QuantityBonus;
    public float DurationBonus;
    public int ProductionCostMoney;
    public int ProductionCostDiamonds;
}

/// <summary>
/// Has the same field layout as the brick employee type but is a separate class.
/// </summary>
[System.Serializable]
public class StaticEmployeeConcrete
{
    public int LevelID;
    public string EmployeeName;
    public Sprite EmployeeImage;
    public float QuantityBonus;
    public float DurationBonus;
    public int ProductionCostMoney;
    public int ProductionCostDiamonds;
}

[System.Serializable]
public class StaticLevelData
{
    public int LevelID;
    public int MaxRandomMiscellaneousItemCount = 1;
    public int neededPoints;

    public double Bonus_Money;
    public int Bonus_Energy;
    public int Bonus_Diamond;

    /// <summary>
    /// A default of 900 seconds is 15 minutes, as the inline note says.
    /// </summary>
    public int SecondsToNextCar = 900 /*15 Minute*/;
    public int SecondsToDepart = 10;
    public int EneryCap = 10;
    public int VehiclePartSellPriceChangeDelay = 3; 
 
}

[System.Serializable]
public class StaticMachineConcrete
{
    public int LevelID;
    public string MachineName;
    public Sprite MachineImage;
    public int ProductionCostMoney;
    public int ProductionCostDiamonds;
    public float ProductionSpeedHourly;
    public int ProductionItemID;
    /// <summary>
    /// Starts as an empty list, so reading the needed items does not hit null.
    /// </summary>
    public List<CraftingNeededMaterials> NeededItems = new List<CraftingNeededMaterials>();

}

/// <summary>
/// These three classes declare no members, so their list entries carry no data of their own.
/// </summary>
[System.Serializable]
public class DiagnosticScannerPrice
{
}

[System.Serializable]
public class NeededSkill
{
}

[System.Serializable]
public class CraftingNeededMaterials
{
}
