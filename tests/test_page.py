import html, os, re, signal, socket, sqlite3, subprocess, time, unittest, urllib.parse, urllib.request

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
DB = os.path.join(ROOT, 'src', 'App_Data', 'app.db')
NAMES = ['web%02d' % n for n in range(1, 26)]
URL, ADD = 'http://127.0.0.1:8080/default.aspx', 'http://127.0.0.1:8080/add.aspx'


def fetch(url, fields=None):
    return urllib.request.urlopen(url, fields and urllib.parse.urlencode(fields).encode(), timeout=120).read().decode()


def post_back(page, target, argument='', url=URL, **fields):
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
        cls.server = subprocess.Popen([os.path.join(ROOT, 'start')], start_new_session=True)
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
            db.execute('DELETE FROM GridLayouts')
            db.executemany('INSERT INTO AuthorizedWebServers (HostName) VALUES (?)', [(name,) for name in names])

    def test_lists_servers_and_this_host_name(self):
        self.servers('web-b', 'web-a')
        page = fetch(URL)
        self.assertEqual(hosts(page), ['web-b', 'web-a'])
        self.assertIn('<span id="HostName">%s</span>' % socket.gethostname(), page)
        self.assertNotIn('>WebServerID<', page)

    def test_pages_and_sorts_by_host_name(self):
        self.servers(*NAMES[5:] + NAMES[:5])
        page = fetch(URL)
        self.assertEqual(hosts(page), NAMES[5:15])
        self.assertEqual(hosts(post_back(page, 'RadGrid1', 'Page$3')), NAMES[:5])
        page = post_back(page, 'RadGrid1', 'Sort$HostName')
        self.assertEqual(hosts(page), NAMES[:10])
        self.assertEqual(hosts(post_back(page, 'RadGrid1', 'Sort$HostName')), NAMES[:-11:-1])

    def test_delete_from_a_rows_menu(self):
        self.servers('web-a', 'web-b', 'web-c')
        page = fetch(URL)
        menus = re.findall(r"__doPostBack\(&#39;([\w$]+RadMenu1)&#39;,&#39;([\d:]+)&#39;\)", page)
        self.assertEqual(len(menus), 3)
        self.assertEqual(hosts(post_back(page, *menus[1])), ['web-a', 'web-c'])
        self.assertEqual(hosts(fetch(URL)), ['web-a', 'web-c'])

    def test_add_two_servers_from_the_add_link(self):
        self.servers()
        for name in ('web-b', 'web-a'):
            form = post_back(fetch(URL), 'AddButton')
            page = post_back(form, '', url=ADD, HostName=name, SaveButton='Save')
        self.assertEqual(hosts(page), ['web-b', 'web-a'])

    def test_add_refuses_an_empty_host_name(self):
        self.servers('web-a')
        page = post_back(fetch(ADD), '', url=ADD, HostName=' ', SaveButton='Save')
        self.assertIn('<span id="Message">Please enter a Host Name.</span>', page)
        self.assertEqual(hosts(fetch(URL)), ['web-a'])

    def test_reset_page_size_from_grid_layout_actions(self):
        self.servers(*NAMES)
        page = post_back(fetch(URL), 'GridActionsComboBox', GridActionsComboBox='20')
        self.assertEqual(hosts(page), NAMES[:20])
        self.assertIn('Page$2', page)
        self.assertEqual(hosts(post_back(page, 'GridActionsComboBox', GridActionsComboBox='0')), NAMES)

    def test_saved_layout_opens_again(self):
        self.servers(*reversed(NAMES))
        page = post_back(fetch(URL), 'RadGrid1', 'Sort$HostName')
        page = post_back(page, 'GridActionsComboBox', GridActionsComboBox='20')
        post_back(page, 'GridActionsComboBox', GridActionsComboBox='Save')
        self.assertEqual(hosts(fetch(URL)), NAMES[:20])


if __name__ == '__main__':
    unittest.main()
