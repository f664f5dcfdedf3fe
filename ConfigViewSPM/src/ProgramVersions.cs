/*
 * Lists program editions by numeric code, with the developer edition set apart at 100.
 */
namespace ConfigViewSPM
{
     public enum ProgramVersions
     {
          DemoVersion = 0,
          ProductionVersion = 1,
          BranschOfficeVersion = 2,
          DistributorVersion = 3,
          DealerVersion = 4,
          EndUserVersion = 5,
          DeveloperVersion =100

     }
}
