/*
 * Integer codes the IDC code stores and filters on. DesciplineType numbers Civil 1 through Safety
 * 9, and IDCResponseStatus declares no members.
 */
namespace Rose.Common.BusinessLayer.Enums
{
    public enum EntityType { Document = 1, Supplier = 2 }

    public enum IDCStatusType { ArchiveToSupplier = 1 }

    public enum IDCStatus { ArchiveToSupplier = (int)IDCStatusType.ArchiveToSupplier }

    public enum IDCResponseStatus { }

    public enum DesciplineType { Civil = 1, Electrical, Instrument, HVAC, MechanicalRotary, MechanicalFix, Piping, Process, Safety }
}
