/*
 * Holds two string constants naming item properties: "kills" and "deads".
 */
namespace MMO.Common.World.Rules
{
    public static class CTF
    {
        public const string Property_ItemKills = "kills";
        public const string Property_ItemDeads = "deads";
    }
}
