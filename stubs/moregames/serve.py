# Stand-in for the more-games content server: serves this folder by URL path, also when the request line
# holds an absolute URL (a proxy request: HTTP_PROXY=http://127.0.0.1:PORT). Usage: python3 serve.py [PORT]
import functools, http.server, os, sys, urllib.parse

class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        return super().translate_path(urllib.parse.urlsplit(path).path)

class Server(http.server.ThreadingHTTPServer):
    request_queue_size = 64  # the game asks for its 14 images at once

port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
root = os.path.dirname(os.path.abspath(__file__))
Server(("127.0.0.1", port), functools.partial(Handler, directory=root)).serve_forever()
