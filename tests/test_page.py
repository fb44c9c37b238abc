import html, os, re, signal, socket, sqlite3, subprocess, time, unittest, urllib.parse, urllib.request

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
DB = os.path.join(ROOT, 'src', 'App_Data', 'app.db')
URL = 'http://127.0.0.1:8080/default.aspx'


def fetch(url, fields=None):
    data = urllib.parse.urlencode(fields).encode() if fields is not None else None
    return urllib.request.urlopen(url, data, timeout=120).read().decode()


def post_back(page, target, argument='', url=URL, **fields):
    """Posts the page's form as the browser does when __doPostBack(target, argument) runs."""
    form = {name: html.unescape(value) for name, value in re.findall(r'<input type="hidden" name="(\w+)" id="\w+" value="([^"]*)"', page)}
    form.update(__EVENTTARGET=target, __EVENTARGUMENT=argument, **fields)
    return fetch(url, form)


def hosts(page):
    return re.findall(r'<td align="left">\s*([^<\s]+)\s*</td>', page)


class PageTest(unittest.TestCase):
    @classmethod
    def setUpClass(cls):
        if os.path.exists(DB):
            os.remove(DB)
        cls.server = subprocess.Popen([os.path.join(ROOT, 'start')], start_new_session=True, stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)
        for _ in range(60):
            try:
                fetch(URL)
                return
            except OSError:
                time.sleep(2)

    @classmethod
    def tearDownClass(cls):
        os.killpg(cls.server.pid, signal.SIGTERM)

    def servers(self, *names):
        with sqlite3.connect(DB) as db:
            db.execute('DELETE FROM AuthorizedWebServers')
            db.executemany('INSERT INTO AuthorizedWebServers (HostName) VALUES (?)', [(name,) for name in names])

    def test_lists_servers_and_this_host_name(self):
        self.servers('web-b', 'web-a')
        page = fetch(URL)
        self.assertEqual(hosts(page), ['web-b', 'web-a'])
        self.assertIn('<span id="HostName">%s</span>' % socket.gethostname(), page)
        self.assertNotIn('>WebServerID<', page)

    def test_pages_and_sorts_by_host_name(self):
        self.servers(*['web%02d' % n for n in range(12, 0, -1)])
        page = fetch(URL)
        self.assertEqual(hosts(page), ['web%02d' % n for n in range(12, 2, -1)])
        self.assertEqual(hosts(post_back(page, 'RadGrid1', 'Page$2')), ['web02', 'web01'])
        page = post_back(page, 'RadGrid1', 'Sort$HostName')
        self.assertEqual(hosts(page), ['web%02d' % n for n in range(1, 11)])
        self.assertEqual(hosts(post_back(page, 'RadGrid1', 'Sort$HostName')), ['web%02d' % n for n in range(12, 2, -1)])

    def test_delete_from_a_rows_menu(self):
        self.servers('web-a', 'web-b', 'web-c')
        page = fetch(URL)
        menus = re.findall(r"__doPostBack\(&#39;([\w$]+RadMenu1)&#39;,&#39;([\d:]+)&#39;\)", page)
        self.assertEqual(len(menus), 3)
        self.assertEqual(hosts(post_back(page, *menus[1])), ['web-a', 'web-c'])
        self.assertEqual(hosts(fetch(URL)), ['web-a', 'web-c'])


if __name__ == '__main__':
    unittest.main()
