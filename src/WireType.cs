/*
 * Protobuf wire-type codes, which WriteUtils.writeTag places in the low three bits of each field
 * tag.
 */
namespace net.zaltaro.game.logic.msg {
    internal class WireType {
        public static uint VARINT;

        public static uint FIXED_64_BIT;

        public static uint LENGTH_DELIMITED;

        public static uint FIXED_32_BIT;

        static WireType() {
            VARINT = 0u;
            FIXED_64_BIT = 1u;
            LENGTH_DELIMITED = 2u;
            FIXED_32_BIT = 5u;
        }
    }
}
