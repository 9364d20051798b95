#!/usr/bin/python3
"""Stand-in for the extension IO card (Modbus TCP) that
002_MiviVia/src/ControlModule/ExIOCard/TCP517F.cs talks to. It is a stand-in: no card is
behind it. Debian's python3-pymodbus (3.0) runs the Modbus TCP server, unit id 1:
  - 16 discrete inputs, addresses 0-15 (read with function 2); the tester sets them with
    --inputs and/or --inputs-file (the file is read again at every read of the inputs);
  - 16 coils, addresses 0-15 (function 5 writes one, function 15 several, function 1 reads
    them back); each write is printed.
Inputs are given as 0/1 values, channel 0 first, separated by commas or blanks, e.g.
"1,0,1"; missing channels are 0.

  /usr/bin/python3 stubs/iocard_modbus.py --port 15020 [--inputs 1,0,1] [--inputs-file PATH]

Binds to 127.0.0.1; SIGTERM or Ctrl-C stops it.
"""
import argparse
import asyncio
import logging
import signal
import sys

from pymodbus.datastore import (ModbusSequentialDataBlock, ModbusServerContext,
                                ModbusSlaveContext)
from pymodbus.server.async_io import ModbusTcpServer

CHANNELS = 16


def parse_bits(text):
    """'1,0,1' -> 16 ints (0/1), channel 0 first."""
    bits = [1 if int(v) else 0 for v in text.replace(",", " ").split()][:CHANNELS]
    return bits + [0] * (CHANNELS - len(bits))


class InputBlock(ModbusSequentialDataBlock):
    """Discrete inputs; with a file, its contents are read again at every read."""

    def __init__(self, values, path):
        super().__init__(0, values)
        self.path = path

    def getValues(self, address, count=1):
        if self.path:
            try:
                with open(self.path, encoding="utf-8") as f:
                    self.values = parse_bits(f.read())
            except (OSError, ValueError) as err:
                # An unreadable file leaves the inputs as they were.
                print("inputs file not read: %s" % err, flush=True)
        return super().getValues(address, count)


class CoilBlock(ModbusSequentialDataBlock):
    """Coils; every write is printed so a run can be followed."""

    def setValues(self, address, values):
        super().setValues(address, values)
        if not isinstance(values, list):
            values = [values]
        for i, v in enumerate(values):
            print("coil %d = %d" % (address + i, 1 if v else 0), flush=True)


async def serve(args):
    inputs = parse_bits(args.inputs) if args.inputs else [0] * CHANNELS
    slave = ModbusSlaveContext(di=InputBlock(inputs, args.inputs_file),
                               co=CoilBlock(0, [0] * CHANNELS),
                               hr=ModbusSequentialDataBlock(0, [0]),
                               ir=ModbusSequentialDataBlock(0, [0]),
                               zero_mode=True)
    context = ModbusServerContext(slaves={args.unit: slave}, single=False)
    server = ModbusTcpServer(context, address=("127.0.0.1", args.port), allow_reuse_address=True)
    stop = asyncio.Event()
    loop = asyncio.get_running_loop()
    for sig in (signal.SIGTERM, signal.SIGINT):
        loop.add_signal_handler(sig, stop.set)
    task = asyncio.create_task(server.serve_forever())
    # serve_forever fails at once when the port cannot be bound; serving is set once it listens.
    await asyncio.wait({task, server.serving}, return_when=asyncio.FIRST_COMPLETED)
    if task.done():
        task.result()
    print("IO card stand-in on 127.0.0.1:%d, unit %d" % (args.port, args.unit), flush=True)
    await stop.wait()
    await server.shutdown()
    task.cancel()
    try:
        await task
    except asyncio.CancelledError:
        pass


def main():
    parser = argparse.ArgumentParser(description="Modbus TCP IO card stand-in")
    parser.add_argument("--port", type=int, default=15020)
    parser.add_argument("--unit", type=int, default=1)
    parser.add_argument("--inputs", help="discrete inputs, channel 0 first, e.g. 1,0,1")
    parser.add_argument("--inputs-file", help="file holding the inputs, read at every read")
    args = parser.parse_args()
    # pymodbus logs every closed connection and refused address as an error; keep it quiet.
    logging.getLogger("pymodbus").setLevel(logging.CRITICAL)
    asyncio.run(serve(args))
    return 0


if __name__ == "__main__":
    sys.exit(main())
