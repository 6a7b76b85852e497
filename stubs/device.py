# Stand-in for the embedded Linux device that the program drives: not the device itself.
# An SSH server on 127.0.0.1 (port 22, or the port given as the first argument) that accepts
# user root with the password in src/Form1.cs, serves scp on this machine's files, and runs
# every other command in /bin/sh. This machine plays the device's file system.
import asyncio
import os
import sys

import asyncssh


class DeviceServer(asyncssh.SSHServer):
    def begin_auth(self, username):
        return True

    def password_auth_supported(self):
        return True

    def validate_password(self, username, password):
        return username == 'root' and password == '<password>'


async def run_command(process):
    proc = await asyncio.create_subprocess_exec(
        '/bin/sh', '-c', process.command, stdin=asyncio.subprocess.DEVNULL,
        stdout=asyncio.subprocess.PIPE, stderr=asyncio.subprocess.PIPE)
    out, err = await proc.communicate()
    process.stdout.write(out)
    process.stderr.write(err)
    process.exit(proc.returncode)


async def main(port):
    os.makedirs('/mnt/jffs2', exist_ok=True)
    await asyncssh.create_server(
        DeviceServer, '127.0.0.1', port,
        server_host_keys=[asyncssh.generate_private_key('ssh-ed25519')],
        process_factory=run_command, encoding=None, reuse_address=True,
        sftp_factory=asyncssh.SFTPServer, allow_scp=True)
    print('device stand-in listening on 127.0.0.1:%d' % port, flush=True)
    await asyncio.Future()


if __name__ == '__main__':
    asyncio.run(main(int(sys.argv[1]) if len(sys.argv) > 1 else 22))
