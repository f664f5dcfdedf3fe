// The configuration model's namespaces, written by IxraRen's files as ConfigurationData.X, CommonClass.X and GenricClass.X
// with only `using VelriNex;`.
global using ConfigurationData = VelriNex.ConfigurationData;
global using CommonClass = VelriNex.CommonClass;
global using GenricClass = VelriNex.GenricClass;
// IxraRen's own constants (the codes its files compare with), one file per type in src/Enumerations.
global using IxraRen.Enumerations;
