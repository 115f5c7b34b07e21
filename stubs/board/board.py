#!/usr/bin/env python3
"""Stand-in for the ADUX1020/ADUX1022 evaluation board (MCU firmware + sensor), for the tool's
USB-UART / BT SPP / UART bridges (Telritix.NetworkTransferClass).

It talks raw binary on stdin/stdout; socat links it to a pseudo-terminal that Auto Connect finds:
  socat PTY,link=/dev/ttyUSB0,raw,echo=0 EXEC:"python3 -u stubs/board/board.py [options]"
Options: --no-sensor (the board answers, the sensor is absent), --fw VERSION (default 1.0.11),
--fail-cal (every calibration fails).  Python 3 standard library only.

Wire protocol (both directions, one frame per message):
  0xAA  CMD  LEN  PAYLOAD[LEN]  CHK        CHK = (CMD + LEN + sum(PAYLOAD)) & 0xFF
A reply carries the CMD of its request.  Multi-byte numbers are little-endian.
  0x01 HELLO      -> "ADPD" + sensor     sensor 1 = sensor present, 2 = board without sensor
  0x02 PING       -> (empty)
  0x03 FWSTATUS   -> ASCII "device|platform|version"
  0x10 READ  addr -> status, value(u16)  status 0 ok, 1 no sensor, 2 unknown address
  0x11 WRITE addr, value(u16) -> status
  0x20 SLOTMODE a, b -> status           mode codes = index in the tool's slot-mode list
       (0 SLOT_OFF, 1 4CH_16, 2 4CH_32, 3 SUM_16, 4 SUM_32, 5 DIM1_16, 6 DIM1_32, 7 DIM2_16,
        8 DIM2_32, 9 PROXIMITY); written into OP_MODE_CFG / CALIBRATE
  0x21 START -> status (streaming on, OP_MODE = GO)     0x22 STOP -> status (OP_MODE = IDLE)
  0x23 PAUSE -> status (no sample follows the reply)    0x24 RESUME -> status
  0x30 CLOCK_CAL, 0x31 LED_CAL, 0x32 CHANNEL_CAL target(u16) -> status (0 pass, 1 fail)
  0x3F SOFT_RESET -> no reply (registers back to defaults, streaming off)
  0x80 SAMPLE (board -> host, unsolicited, while streaming, not paused and OP_MODE[1:0] = 2):
       u32 per value, slot A values then slot B values (4CH: 4, SUM/DIM1/PROXIMITY: 1, DIM2: 2,
       OFF: 0), at 32000 / (4 * SAMPLING_FREQ (PROX_FREQ in proximity)) / 2^INT_AVG_MODE[6:4] Hz.
Unknown commands get status 0xFF.
"""
import math
import os
import random
import select
import struct
import sys
import time

SENSOR_ADDR = {
    'CHIPID': 0x08, 'INT_MASK': 0x0F, 'OP_MODE': 0x10, 'OP_MODE_CFG': 0x11, 'SAMPLING_FREQ': 0x12,
    'PROX_FREQ': 0x13, 'INT_AVG_MODE': 0x14, 'CALIBRATE': 0x15, 'FIFO_LENGTH': 0x16, 'PROX_ON_TH1': 0x17,
    'PD_SELECT': 0x18, 'LED_DISABLE': 0x19, 'LED1_DRV': 0x1A, 'LED2_DRV': 0x1B, 'LED3_DRV': 0x1C,
    'LED_TRIM': 0x1D, 'PULSE_OFFSET_A': 0x20, 'PULSE_PERIOD_A': 0x21, 'AFE_CTRL_A': 0x22, 'AFE_TRIM_A': 0x23,
    'PULSE_OFFSET_B': 0x24, 'PULSE_PERIOD_B': 0x25, 'AFE_CTRL_B': 0x26, 'AFE_TRIM_B': 0x27,
    'PULSE_OFFSET_PROX_A': 0x28, 'PULSE_PERIOD_PROX_A': 0x29,
    'CH1_OFFSET_A': 0x30, 'CH2_OFFSET_A': 0x31, 'CH3_OFFSET_A': 0x32, 'CH4_OFFSET_A': 0x33,
    'CH1_OFFSET_B': 0x34, 'CH2_OFFSET_B': 0x35, 'CH3_OFFSET_B': 0x36, 'CH4_OFFSET_B': 0x37,
    'OS32M_CAL_OUT': 0x40, 'OSC32K': 0x41, 'OSC32M_TRIM': 0x42, 'ACCESS_CTRL': 0x43, 'TEST_MODE': 0x44,
    'OP_TIME1': 0x45, 'OP_TIME2': 0x46, 'OP_TIME3': 0x47, 'LED_OFFSET': 0x48,
}
A = SENSOR_ADDR
DEFAULTS = {
    'CHIPID': 0x0516, 'INT_MASK': 0x00FF, 'OP_MODE': 0x0001, 'OP_MODE_CFG': 0x0011, 'SAMPLING_FREQ': 80,
    'PROX_FREQ': 80, 'INT_AVG_MODE': 0x0000, 'CALIBRATE': 0x0000, 'FIFO_LENGTH': 0x0010,
    'PROX_ON_TH1': 0x1000, 'PD_SELECT': 0x0001, 'LED_DISABLE': 0x0200, 'LED1_DRV': 0x2005,
    'LED2_DRV': 0x2005, 'LED3_DRV': 0x2005, 'LED_TRIM': 0x0000,
    'PULSE_OFFSET_A': 0x0219, 'PULSE_PERIOD_A': 0x0800, 'AFE_CTRL_A': 0x22E0, 'AFE_TRIM_A': 0x0000,
    'PULSE_OFFSET_B': 0x0219, 'PULSE_PERIOD_B': 0x0800, 'AFE_CTRL_B': 0x22E0, 'AFE_TRIM_B': 0x0000,
    'PULSE_OFFSET_PROX_A': 0x0219, 'PULSE_PERIOD_PROX_A': 0x0800,
    'OS32M_CAL_OUT': 0x0000, 'OSC32K': 0x0C00, 'OSC32M_TRIM': 0x0080, 'ACCESS_CTRL': 0x0000,
    'TEST_MODE': 0x0000, 'OP_TIME1': 0x1234, 'OP_TIME2': 0x0056, 'OP_TIME3': 0x0000, 'LED_OFFSET': 0x0010,
}
DEFAULTS.update({'CH%d_OFFSET_%s' % (i, s): 0 for i in range(1, 5) for s in 'AB'})
# mode code -> (SLOT_CONFIG, SLOT_CHANNELS, DIM bit, number of values)
MODES = {0: (1, 0, 0, 0), 1: (1, 4, 0, 4), 2: (1, 6, 0, 4), 3: (1, 1, 0, 1), 4: (1, 2, 0, 1),
         5: (1, 1, 1, 1), 6: (1, 2, 1, 1), 7: (1, 3, 1, 2), 8: (1, 4, 1, 2), 9: (2, 1, 0, 1)}
CH_GAIN = (1.0, 0.9, 1.1, 0.95)  # optical coupling of the four photodiode channels
DARK = 1500.0                      # per-channel dark level before the CHn_OFFSET subtraction


class Board:
    def __init__(self, args):
        self.sensor = '--no-sensor' not in args
        self.fail_cal = '--fail-cal' in args
        self.fw = args[args.index('--fw') + 1] if '--fw' in args and args.index('--fw') + 1 < len(args) else '1.0.11'
        self.reset()

    def reset(self):
        self.regs = {A[n]: v for n, v in DEFAULTS.items()}
        self.streaming = False
        self.paused = False
        self.next_t = None
        self.n = 0

    def reg(self, name):
        return self.regs[A[name]]

    def bits(self, name, lo, hi):
        return (self.reg(name) >> lo) & ((1 << (hi - lo + 1)) - 1)

    # ---- the sensor model -------------------------------------------------------------------
    def slot_mode(self, slot):
        """Decode OP_MODE_CFG/CALIBRATE the way the tool does; returns the mode code."""
        cfg = self.bits('OP_MODE_CFG', 0, 1)
        ch = self.bits('OP_MODE_CFG', 2, 4) if slot == 'A' else self.bits('OP_MODE_CFG', 6, 8)
        dim = self.bits('CALIBRATE', 12, 12) if slot == 'A' else self.bits('CALIBRATE', 13, 13)
        if ch == 0:
            return 0
        if ch == 1:
            if slot == 'A' and cfg == 2:
                return 9
            return 5 if dim else 3
        if ch == 2:
            return 6 if dim else 4
        if ch == 3:
            return 7
        if ch == 4:
            return 8 if dim else 1
        if ch == 6:
            return 2
        return 0

    def rate(self):
        freq = self.reg('PROX_FREQ') if self.slot_mode('A') == 9 else self.reg('SAMPLING_FREQ')
        return 32000.0 / (4 * max(1, freq)) / (1 << self.bits('INT_AVG_MODE', 4, 6))

    def led_ma(self, led):
        drv = self.reg('LED%d_DRV' % led)
        coarse, scale = drv & 0xF, (drv >> 13) & 1
        fine = (self.reg('LED_TRIM') >> (5 * (led - 1))) & 0x1F
        return (50.3 + 19.8 * coarse) * (0.74 + 0.022 * fine) * (0.4 + 0.6 * scale)

    def channels(self, slot, t):
        """Four photodiode channel values of one slot, from the LED, pulses, TIA gain and offsets."""
        led = self.bits('PD_SELECT', 0, 1) if slot == 'A' else self.bits('PD_SELECT', 2, 3)
        off = self.bits('LED_DISABLE', 8, 8) if slot == 'A' else self.bits('LED_DISABLE', 9, 9)
        pulses = self.bits('PULSE_PERIOD_' + slot, 8, 15)
        tia = 1.0 / (1 << self.bits('AFE_TRIM_' + slot, 0, 1))   # 200k, 100k, 50k, 25k
        light = 0.0 if (led == 0 or off) else self.led_ma(led) * pulses * 12.0
        light *= 1.0 + 0.05 * math.sin(2 * math.pi * 1.2 * t)   # a slow pulse, so the graph moves
        noise = 8.0 / math.sqrt(1 << self.bits('INT_AVG_MODE', 4, 6) if slot == 'A' else 1 << self.bits('INT_AVG_MODE', 8, 10))
        out = []
        for i in range(4):
            dark = DARK - self.reg('CH%d_OFFSET_%s' % (i + 1, slot))
            out.append((light * CH_GAIN[i] + dark) * tia + random.gauss(0, noise))
        return out, light * tia

    def sample(self, t):
        vals = []
        for slot in 'AB':
            code = self.slot_mode(slot)
            if code == 0:
                continue
            ch, light = self.channels(slot, t)
            if code in (1, 2):
                v = ch
            elif code in (3, 4, 9):
                v = [sum(ch)]
            elif code in (5, 6):
                v = [sum(ch) - 4 * DARK / 2]
            else:
                v = [sum(ch) - 4 * DARK / 2, 4 * DARK / 2 + random.gauss(0, 4)]
            top = 0xFFFF if code in (1, 3, 5, 7) else 0x7FFFFFFF
            vals += [min(top, max(1, int(x))) for x in v]
        return vals

    # ---- commands ----------------------------------------------------------------------------
    def handle(self, cmd, p):
        ok = b'\x00'
        if cmd == 0x01:
            return b'ADPD' + bytes([1 if self.sensor else 2])
        if cmd == 0x02:
            return b''
        if cmd == 0x03:
            return ('1020|M4|' + self.fw).encode()
        if cmd == 0x10 and len(p) >= 1:
            if not self.sensor:
                return b'\x01\x00\x00'
            if p[0] not in self.regs:
                return b'\x02\x00\x00'
            return b'\x00' + struct.pack('<H', self.regs[p[0]])
        if cmd == 0x11 and len(p) >= 3:
            if not self.sensor:
                return b'\x01'
            if p[0] not in self.regs:
                return b'\x02'
            if p[0] != A['CHIPID']:
                self.regs[p[0]] = struct.unpack('<H', p[1:3])[0]
            self.next_t = None
            return ok
        if cmd == 0x20 and len(p) >= 2:
            a, b = MODES.get(p[0], MODES[0]), MODES.get(p[1], MODES[0])
            cfg = self.reg('OP_MODE_CFG') & ~0x01DF
            self.regs[A['OP_MODE_CFG']] = cfg | a[0] | (a[1] << 2) | (b[1] << 6)
            cal = self.reg('CALIBRATE') & ~0x3000
            self.regs[A['CALIBRATE']] = cal | (a[2] << 12) | (b[2] << 13)
            return ok
        if cmd == 0x21:
            self.streaming, self.paused, self.next_t = True, False, None
            self.regs[A['OP_MODE']] = (self.reg('OP_MODE') & ~3) | 2
            return ok
        if cmd == 0x22:
            self.streaming = False
            self.regs[A['OP_MODE']] = (self.reg('OP_MODE') & ~3) | 1
            return ok
        if cmd == 0x23:
            self.paused = True
            return ok
        if cmd == 0x24:
            self.paused, self.next_t = False, None
            return ok
        if cmd in (0x30, 0x31, 0x32):
            time.sleep(0.2)
            if self.fail_cal or not self.sensor:
                return b'\x01'
            if cmd == 0x30:
                self.regs[A['OS32M_CAL_OUT']] = 0x0100 + random.randint(0, 15)
                self.regs[A['OSC32K']] = 0x0C10 + random.randint(0, 15)
                self.regs[A['OSC32M_TRIM']] = 0x0084
            elif cmd == 0x31:
                for led in (1, 2, 3):
                    r = A['LED%d_DRV' % led]
                    self.regs[r] = (self.regs[r] & ~0xF) | 0x6
            else:
                target = struct.unpack('<H', p[0:2])[0] if len(p) >= 2 else 0
                for slot in 'AB':
                    for i in range(4):  # bring every channel's dark level to the target
                        self.regs[A['CH%d_OFFSET_%s' % (i + 1, slot)]] = max(0, int(DARK - target)) & 0xFFFF
            return ok
        return b'\xFF'


def frame(cmd, payload):
    return bytes([0xAA, cmd, len(payload)]) + payload + bytes([(cmd + len(payload) + sum(payload)) & 0xFF])


def main():
    board = Board(sys.argv[1:])
    buf = bytearray()
    out = 1
    while True:
        now = time.monotonic()
        sending = board.streaming and not board.paused and (board.reg('OP_MODE') & 3) == 2 and board.sensor
        timeout = 0.05
        if sending:
            if board.next_t is None:
                board.next_t = now
            timeout = max(0.0, min(timeout, board.next_t - now))
        r, _, _ = select.select([0], [], [], timeout)
        if r:
            data = os.read(0, 4096)
            if not data:
                return
            buf += data
            while True:
                while buf and buf[0] != 0xAA:
                    del buf[0]
                if len(buf) < 4 or len(buf) < 4 + buf[2]:
                    break
                cmd, n = buf[1], buf[2]
                payload, chk = bytes(buf[3:3 + n]), buf[3 + n]
                if (cmd + n + sum(payload)) & 0xFF != chk:
                    del buf[0]
                    continue
                del buf[:4 + n]
                if cmd == 0x3F:
                    board.reset()
                    continue
                os.write(out, frame(cmd, board.handle(cmd, payload)))
            continue
        if sending:
            now = time.monotonic()
            period = 1.0 / board.rate()
            chunk = bytearray()
            count = 0
            while board.next_t <= now and count < 200:
                vals = board.sample(board.n * period)
                if vals:
                    chunk += frame(0x80, struct.pack('<%dI' % len(vals), *vals))
                board.n += 1
                board.next_t += period
                count += 1
            if board.next_t < now - 1.0:
                board.next_t = now   # fell behind by more than a second: skip rather than burst
            if chunk:
                os.write(out, bytes(chunk))


if __name__ == '__main__':
    try:
        main()
    except (BrokenPipeError, KeyboardInterrupt):
        pass
