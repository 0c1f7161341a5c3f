// Stand-in for the KGF map-system asset's namespace, which the level triggers import and call nothing of.
namespace KGFUtils.Settings { }
