/*
 * Pins two helpers to fixed cases: the RUT check digit, including K and 0 results, and amounts
 * spelled out in upper-case Spanish words.
 */
using Municipalidad.Utils;
using Xunit;

namespace Tests
{
    public class UtilsToolsTests
    {
        [Fact]
        public void ValidateRutDevuelveElDigitoVerificador()
        {
            Assert.Equal("7", UtilsTools.ValidateRut(97030000));
            Assert.Equal("K", UtilsTools.ValidateRut(60803000));
            Assert.Equal("0", UtilsTools.ValidateRut(60805000));
        }

        [Fact]
        public void NumPalabraEscribeElMontoEnPalabras()
        {
            Assert.Equal("UN MILLON DOSCIENTOS TREINTA Y CUATRO MIL QUINIENTOS SESENTA Y SIETE", UtilsTools.NumPalabra(1234567));
            // The expected words use short forms: VEINTIUN MIL, CIEN MILLONES, CIENTO UN.
            Assert.Equal("VEINTIUN MIL", UtilsTools.NumPalabra(21000));
            Assert.Equal("CIEN MILLONES CIENTO UN", UtilsTools.NumPalabra(100000101));
        }
    }
}
