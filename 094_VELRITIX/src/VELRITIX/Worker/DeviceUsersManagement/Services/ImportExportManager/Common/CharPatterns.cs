/*
 * Declares character-pattern names with implicit sequential values from zero. A14 directly follows
 * A12, so A14 equals 12.
 */
namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.Common
{
    enum CharPatterns
    {
        A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12,
        A14, A15, A16, A17, A18, A19, A20,
        A21, A22, A23, A24,
        U1, U2, U5, U6, U6NJ, U61, U7, U8,
        U9,
        N1, N2, N3
    }
}
