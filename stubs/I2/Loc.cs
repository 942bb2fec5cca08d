// Stand-in for I2 Localization: DengLong imports its namespace and calls nothing in it.
namespace I2.Loc { }
